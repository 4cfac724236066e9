/// <summary>
/// Reset timing choices numbered 0 to 2, with Default as 0.
/// </summary>
public enum GestureResetMode
{
    Default = 0,
    NextFrame = 1,
    EndOfTouchSequence = 2
}
