/*
 * Two ways a UI closes; Hide is 0 and so the default value.
 */
namespace E
{
    public enum EUICloseType
    {
        Hide = 0,       //隐藏
        Destroy = 1     //销毁
    }
}
