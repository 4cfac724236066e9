/// <summary>
/// tiptool 的状态机
/// </summary>
public enum ToolTispStage
{
    /// <summary>
    /// None is 0, so a fresh stage field starts at None.
    /// </summary>
    None = 0,
    WaitTime = 1,
    Show = 2
}
