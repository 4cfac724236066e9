/// <summary>
/// 事件分发
/// </summary>
public interface IUIMessage
{
    /// <summary>
    /// Overload for named UI events; the byte overload below takes raw type codes.
    /// </summary>
    void HandleMessage(E.EUIEventType type, object value);

    void HandleMessage(byte type, object value);
}
