/*
 * Decodes a page of messages into IMessageInfo entries, paging flags and a "t" code, then passes
 * itself to MessageData.UpdateMyMessage.
 */
using System.Collections.Generic;
using LitJson;
using System;
using Object = System.Object;

namespace E
{
    [HttpMessagePortalAttribute((int)MessageKeyConst.PK_SC_GetMyMessageList)]
    public class PK_SC_GetMyMessageList : BaseHttpResponse
    {
        /// <summary>
        /// Spelled hasmore here, unlike hasMore in the other list responses; code reading it must
        /// use this name.
        /// </summary>
        public bool hasmore;
        public bool upOrDown;
        public int sendOrGet;
        public List<IMessageInfo> list = new List<IMessageInfo>();

        public PK_SC_GetMyMessageList()
        {

        }

        public override void DecodeJson(JsonData res)
        {
            JsonData listobj = res["list"];
            for (int i = 0; i < listobj.Count; i++)
            {
                IMessageInfo info = new IMessageInfo();
                info.DecodeJson(listobj[i]);
                list.Add(info);
            }
            hasmore =getBool(res, "hasmore");
            upOrDown =getBool(res, "upordown");
            // The raw "t" code is kept as an int and not cast to an enum here.
            sendOrGet = getInt(res, "t");
        }

        public override void ProcessMsg()
        {
            AppManager.Instance.MessageData.UpdateMyMessage(this);
        }
    }
}
