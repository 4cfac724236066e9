/// <summary>
/// Two pivot choices for a button collider: Center 0, LeftTop 1.
/// </summary>
public enum ButtonColliderPivot
{
    Center = 0,
    LeftTop = 1
}
