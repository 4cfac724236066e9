/// <summary>
/// Unit for a distance: Pixels 0, Inches 1, Centimeters 2.
/// </summary>
public enum DistanceUnit
{
    Pixels = 0,
    Inches = 1,
    Centimeters = 2
}
