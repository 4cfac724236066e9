/*
 * Gives each reply name a protocolId by casting the IMsgType member of the same purpose, so a
 * request and its reply share one number. HttpMessageHandler uses that number to find the reply
 * class. Renumbering an IMsgType member moves the matching reply id with it. Several names differ
 * from their IMsgType member, such as PK_SC_GetUserDetails, which takes UserInformation. Pair
 * members by purpose, not by name.
 */
namespace E
{
    /// <summary>
    /// Reply ids: each takes the IMsgType number of the same purpose, which the server sends as
    /// "protocolId".
    /// </summary>
    public enum MessageKeyConst
    {
        PK_SC_UserLogin = (int)IMsgType.ILogin,
        PK_SC_GetIndexChart = (int)IMsgType.IndexChart,
        PK_SC_GetCommission = (int)IMsgType.MyCommission,
        PK_SC_GetMyOtherUser = (int)IMsgType.MyOtherUser,
        PK_SC_GetUserDetails = (int)IMsgType.UserInformation,
        PK_SC_OutLogin = (int)IMsgType.OutLogin,
        PK_SC_GetSetMessageInfo = (int)IMsgType.AddNoticeInfo,
        PK_SC_GetMyMessageList = (int)IMsgType.MyMessage,
        PK_SC_GetMessageDetail = (int)IMsgType.GetNoticeDetail,
        PK_SC_GetIntegralList = (int)IMsgType.Integral,
        PK_SC_GetActivityList = (int)IMsgType.GetActivity,
        PK_SC_GetActivityDetail = (int)IMsgType.ActivityDetail,
        PK_SC_GetIsJoinActivity = (int)IMsgType.ActivityJoin,
        PK_SC_UpdatePass = (int)IMsgType.UpdatePass,
        PK_SC_CommonMessage = (int)IMsgType.Common,
        PK_SC_GetMyMeetingList = (int)IMsgType.MyMeeting,
        PK_SC_GetContactPeople = (int)IMsgType.ContactPeople,
        PK_SC_SetChatRoom = (int)IMsgType.SetChatRoom,
        PK_SC_GetUpdateApp = (int)IMsgType.UpdateApp,
        PK_SC_UpdateTencent = (int)IMsgType.UpdateTencent,
        PK_SC_GetMonthChartLine = (int)IMsgType.UpdateMonthChartLine,
        PK_SC_GetMyTags = (int)IMsgType.ShowTag,
        PK_SC_GetAddMyTag = (int)IMsgType.GetAddMyTags,
        PK_SC_GetDeleteMyTag = (int)IMsgType.GetDeletMyTags,
        PK_SC_GetUserTags = (int)IMsgType.GetUserTags,
    }
}
