/*
 * Result codes 0 to 14, with Forbidden as 0 and so the default value. The ActiveJoin_ members span
 * 6 to 8 and the Pass_ members span 9 to 14.
 */
namespace E
{
    public enum IResult
    {
        Forbidden = 0,
        Error = 1,
        Success = 2,
        Admin = 3,
        SetInfoFailed = 4,
        SetInfoSuccessed = 5,
        ActiveJoin_Yes = 6,
        ActiveJoin_No = 7,
        ActiveJoin_ScoreNotEnough = 8,
        Pass_Equal_Old = 9,
        Pass_notEqual_New1New2 = 10,
        Pass_Length_NotEnough = 11,
        Pass_Success = 12,
        Pass_Fail = 13,
        Pass_Wrong_Old = 14
    }
}
