namespace AnimationOrTween
{
    /// <summary>
    /// Condition used to disable the target object.
    /// </summary>

    public enum DisableCondition
    {
        /// <summary>
        /// Uses the same -1, 0, 1 numbering as Direction's Reverse, Toggle, Forward.
        /// </summary>
        DisableAfterReverse = -1,
        DoNotDisable        =  0,
        DisableAfterForward =  1,
    }
}
