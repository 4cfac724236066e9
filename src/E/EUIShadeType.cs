/*
 * Shade types: None is 0, ShadeType1 is 1.
 */
namespace E
{
    public enum EUIShadeType
    {
        None = 0,
        ShadeType1 = 1,
    }
}
