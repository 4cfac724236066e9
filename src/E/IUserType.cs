/*
 * Two codes: OtherUser 1, OtherUserResult 2; 0 has no name.
 */
namespace E
{
    public enum IUserType
    {
        OtherUser = 1,
        OtherUserResult = 2
    }
}
