/// <summary>
/// Gesture subtype with no added members; it constrains DiscreteGestureRecognizer's type parameter.
/// </summary>
public class DiscreteGesture : Gesture
{
    public DiscreteGesture()
    {
    }
}
