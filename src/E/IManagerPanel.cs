/*
 * Two values: None is 0 and OtherMyUser is 1.
 */
namespace E
{
    public enum IManagerPanel
    {
        None = 0,
        OtherMyUser = 1
    }
}
