/// <summary>
/// Possible is the first member, so it is the default of any unset state field, including a fresh
/// Gesture's State and PreviousState.
/// </summary>
public enum GestureRecognitionState
{
    /// <summary>
    /// The possible state indicates the a gesture is currently being evaluated. This state is not the initial state, it follows directly after
    /// the initial state.
    /// </summary>
    Possible,

    /// <summary>
    /// This state indicates that a gesture has been recognized.
    /// </summary>
    Recognized,

    /// <summary>
    /// This state indicates that the recognition of a gesture has failed. Further recognition efforts are canceled.
    /// </summary>
    Failed,

    /// <summary>
    /// This state is special because it applies only to <see cref="T:ContinuosuGesture"/>s. This state indicates the start of a continuous gesture.
    /// </summary>
    Started,

    /// <summary>
    /// This state is special because it only applies to <see cref="T:ContinousGesture"/>s. It indicates that a continuous gesture ended.
    /// This state is a terminal state. Subsequent gestures are not recognized by a <see cref="T:GestureRecognizer"/> instance unless it's reset.
    /// </summary>
    Ended,
}
