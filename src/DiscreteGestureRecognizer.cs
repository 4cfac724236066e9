/// <summary>
/// Base for discrete-gesture recognizers: a gesture is passed to RaiseEvent only when it reaches
/// Ended, and every other state change goes only to the base handler.
/// </summary>
public abstract class DiscreteGestureRecognizer<T> : GestureRecognizerTS<T> where T : DiscreteGesture, new()
{
    protected DiscreteGestureRecognizer()
    {
    }

    protected override void OnStateChanged(Gesture sender)
    {
        base.OnStateChanged(sender);

        var gesture = sender as T;
        if (gesture.State == GestureRecognitionState.Ended)
        {
            RaiseEvent(gesture);
        }
    }
}
