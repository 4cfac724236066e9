namespace AnimationOrTween
{
    /// <summary>
    /// Playback direction.
    /// </summary>

    public enum Direction
    {
        /// <summary>
        /// The values -1, 0 and 1 can be cast to int and used as a sign.
        /// </summary>
        Reverse = -1,
        Toggle  =  0,
        Forward =  1,
    }
}
