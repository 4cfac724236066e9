/// <summary>
/// Base for continuous-gesture recognizers: each state change goes to the base handler first and is
/// then forwarded to RaiseEvent when the gesture starts or ends. A failure is forwarded only after
/// the gesture has left the Possible state.
/// </summary>
public abstract class ContinuousGestureRecognizer<T> : GestureRecognizerTS<T> where T : ContinuousGesture, new()
{
    protected ContinuousGestureRecognizer()
    {
    }

    protected override void Reset(T gesture)
    {
        base.Reset(gesture);
    }

    protected override void OnStateChanged(Gesture sender)
    {
        base.OnStateChanged(sender);
        var gesture = sender as T;
        switch (gesture.State)
        {
            case GestureRecognitionState.Started:
                RaiseEvent(gesture);
                break;
            case GestureRecognitionState.Ended:
                RaiseEvent(gesture);
                break;
            case GestureRecognitionState.Failed:
                // A gesture that fails straight from Possible raises no event, so listeners that
                // never saw it start are not told; failing from any other previous state does
                // notify them.
                if (gesture.PreviousState != GestureRecognitionState.Possible)
                    RaiseEvent(gesture);
                break;
        }
    }
}
