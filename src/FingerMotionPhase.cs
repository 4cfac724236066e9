/// <summary>
/// Motion phases: None 0, Started 1, Updated 2, Ended 3.
/// </summary>
public enum FingerMotionPhase
{
    None = 0,
    Started = 1,
    Updated = 2,
    Ended = 3
}
