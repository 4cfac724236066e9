/*
 * Main tag identifiers 0 to 5, with None as 0.
 */
namespace E
{
    public enum IMainTag
    {
        None = 0,
        Manage = 1,
        Commision = 2,
        User = 3,
        Meeting = 4,
        Information = 5
    }
}
