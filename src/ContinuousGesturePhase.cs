/// <summary>
/// Phases of a continuous gesture: None, Started, Updated, Ended, numbered 0 to 3.
/// </summary>
public enum ContinuousGesturePhase
{
    None = 0,
    Started = 1,
    Updated = 2,
    Ended = 3
}
