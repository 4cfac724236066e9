/*
 * Holds one meeting list entry, made of id, title, time and the last message content, read from
 * JSON keys of the same names and copied field by field.
 */
using LitJson;

namespace E
{
    public class IMyMeetingInfo : BaseHttpResponse
    {
        public int id;
        public string title;
        public string time;
        public string lastContent;



        public override void DecodeJson(JsonData res)
        {
            id = getInt(res,"id");
            title = res["title"].ToString();
            time = res["time"].ToString();
            lastContent = res["lastContent"].ToString();
        }


        public void Copy(IMyMeetingInfo info)
        {
            id = info.id;
            title = info.title;
            time = info.time;
            lastContent = info.lastContent;
        }
    }
}
