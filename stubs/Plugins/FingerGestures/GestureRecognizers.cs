// Stand-in for FingerGestures, the part src lacks: the recognizer bases and the swipe, pinch, tap and long-press recognizers with their gestures (no touch tracking; a swipe is fed by SwipeRecognizer.Swipe).
using UnityEngine;

public static class FingerGestures
{
    public enum SwipeDirection { Right, Left, Up, Down }
}

public abstract class GestureRecognizer : MonoBehaviour
{
    /// <summary>
    /// Receives the gesture messages; the recognizer's own object when unset.
    /// </summary>
    public GameObject EventMessageTarget;
}

public abstract class GestureRecognizerTS<T> : GestureRecognizer where T : Gesture, new()
{
    protected virtual void Reset(T gesture)
    {
    }

    protected virtual void OnStateChanged(Gesture sender)
    {
    }

    /// <summary>
    /// Sends the gesture to EventMessageTarget in a message named after it: OnSwipe for a
    /// SwipeGesture, OnPinch, OnLongPress, OnTap.
    /// </summary>
    protected void RaiseEvent(T gesture)
    {
        GameObject target = EventMessageTarget != null ? EventMessageTarget : gameObject;
        target.SendMessage("On" + typeof(T).Name.Replace("Gesture", ""), gesture, SendMessageOptions.DontRequireReceiver);
    }
}

public class ContinuousGesture : Gesture
{
}

public class SwipeGesture : DiscreteGesture
{
    public FingerGestures.SwipeDirection Direction { get; internal set; }
}

public class PinchGesture : ContinuousGesture
{
}

public class LongPressGesture : DiscreteGesture
{
}

public class TapGesture : DiscreteGesture
{
}

public class SwipeRecognizer : DiscreteGestureRecognizer<SwipeGesture>
{
    /// <summary>
    /// One swipe from the player: raised as a recognized swipe in that direction.
    /// </summary>
    public void Swipe(FingerGestures.SwipeDirection direction)
    {
        SwipeGesture gesture = new SwipeGesture();
        gesture.Direction = direction;
        RaiseEvent(gesture);
    }
}

public class PinchRecognizer : ContinuousGestureRecognizer<PinchGesture>
{
}

public class TapRecognizer : DiscreteGestureRecognizer<TapGesture>
{
}

public class LongPressRecognizer : DiscreteGestureRecognizer<LongPressGesture>
{
    public float Duration = 1;
}
