namespace AnimationOrTween
{
    /// <summary>
    /// Conditions used to enable the target object.
    /// </summary>

    public enum EnableCondition
    {
        /// <summary>
        /// Implicitly 0, 1 and 2; DoNothing is what an unset field holds.
        /// </summary>
        DoNothing,
        EnableThenPlay,
        IgnoreDisabledState,
    }
}
