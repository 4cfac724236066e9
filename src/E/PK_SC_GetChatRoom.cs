/*
 * Decodes the response registered under the SetChatRoom key into three strings and passes itself
 * to MeetingData.UpdateChatRoom.
 */
using LitJson;

namespace E
{
    //开启直播间
    [HttpMessagePortalAttribute((int)MessageKeyConst.PK_SC_SetChatRoom)]
    public class PK_SC_GetChatRoom : BaseHttpResponse
    {
        public string userName;
        public string setChatTime;
        public string setChatPerson;
        public PK_SC_GetChatRoom()
        {

        }

        public override void DecodeJson(JsonData res)
        {
            this.userName = res["userName"].ToString();
            this.setChatTime = res["setChatTime"].ToString();
            // The key read here is "SerChatPerson", which differs from the field name; the lookup
            // must match the payload's spelling exactly.
            this.setChatPerson = res["SerChatPerson"].ToString();
        }

        public override void ProcessMsg()
        {
            AppManager.Instance.MeetingData.UpdateChatRoom(this);
        }
    }
}
