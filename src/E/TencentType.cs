/*
 * Result codes 1 to 4, with Success as 1; 0 has no name.
 */
namespace E
{
    public enum TencentType
    {
        Success = 1,
        QQFailed = 2,
        WeiXinFailed = 3,
        EmailFailed = 4
    }
}
