/*
 * Information panel identifiers 0 to 10, with None as 0; userInfo (1) and UserInformation (2) are
 * distinct members.
 */
namespace E
{
    public enum InformationPanel
    {
        None = 0,
        userInfo = 1,
        UserInformation = 2,
        Set = 3,
        About = 4,
        Proposal = 5,
        MyMessage = 6,
        IntegralPanel = 7,
        IntegralDetails = 8,
        UpdatePass = 9,
        TuiGuang = 10
    }
}
