/// <summary>
/// Twist choices: Standard 0, Pivot 1.
/// </summary>
public enum TwistMethod
{
    Standard = 0,
    Pivot = 1
}
