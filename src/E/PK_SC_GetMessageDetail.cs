/*
 * Decodes one message's detail into five strings and passes itself to
 * MessageData.UpdateMessagePanelMsg.
 */
using LitJson;
using System;
using Object = System.Object;

namespace E
{
    //消息页面
    [HttpMessagePortalAttribute((int)MessageKeyConst.PK_SC_GetMessageDetail)]
    public class PK_SC_GetMessageDetail : BaseHttpResponse
    {
        public string title;
        public string typeName;
        public string time;
        public string writer;
        public string content;

        public PK_SC_GetMessageDetail()
        {

        }

        public override void DecodeJson(JsonData res)
        {
            // Every field lives one level down under "detail", not at the top of the response.
            // Each key is read without a presence check.
            JsonData info = res["detail"];
            this.title = info["title"].ToString();
            this.typeName = info["typeName"].ToString();
            this.time = info["time"].ToString();
            this.writer = info["writer"].ToString();
            this.content = info["content"].ToString();

        }

        public override void ProcessMsg()
        {
            AppManager.Instance.MessageData.UpdateMessagePanelMsg(this);
        }
    }
}
