/*
 * Five explicit codes 1 to 5; default(CommonType) is 0, which matches no named member.
 */
namespace E
{
    public enum CommonType
    {
        OtherLogin = 1,
        UnUser = 2,
        AddUserTags = 3,
        EditorMyTags = 4,
        Repeat = 5
    }
}
