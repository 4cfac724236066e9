/*
 * Two values: None is 0 and Max is 1.
 */
namespace E
{
    public enum EUIMainTagType
    {
        None = 0,
        Max = 1
    }
}
