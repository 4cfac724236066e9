/// <summary>
/// Two modes with implicit values: DontRequireListener 0, RequireListener 1.
/// </summary>
public enum MessengerMode
{
    DontRequireListener,
    RequireListener,
}
