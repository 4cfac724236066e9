/// <summary>
/// 派发事件
/// </summary>

public delegate void DispatchEvent(byte type , object data);
