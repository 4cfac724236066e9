/// <summary>
/// Two orientations: Portrait 0, LandScape 1.
/// </summary>
public enum UniWebViewOrientation
{

    Portrait = 0,

    LandScape = 1
}
