/*
 * Declares ByteBuf as an empty class and IPackage, whose implementers decode themselves from and
 * encode themselves into a ByteBuf. It also declares IMsgType, the message type codes. The codes
 * run from 3 to 28 with 8 skipped. NM_CLIENT_MAX is 29, one more than GetUserTags.
 */
namespace E {
    public class ByteBuf { }
    public interface IPackage {
        void Decode(ByteBuf bb);
        void Encode(ByteBuf bb);
    }
    public enum IMsgType {
        ILogin = 3,
        IndexChart = 4,
        MyCommission = 5,
        MyOtherUser = 6,
        UserInformation = 7,
        OutLogin = 9,
        AddNoticeInfo = 10,
        MyMessage = 11,
        GetNoticeDetail = 12,
        Integral = 13,
        GetActivity = 14,
        ActivityDetail = 15,
        ActivityJoin = 16,
        UpdatePass = 17,
        Common = 18,
        MyMeeting = 19,
        ContactPeople = 20,
        SetChatRoom = 21,
        UpdateApp = 22,
        UpdateTencent = 23,
        UpdateMonthChartLine = 24,
        ShowTag = 25,
        GetAddMyTags = 26,
        GetDeletMyTags = 27,
        GetUserTags = 28,
        NM_CLIENT_MAX = 29,
    }
}
