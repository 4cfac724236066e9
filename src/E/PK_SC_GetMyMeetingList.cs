/*
 * Decodes a page of the user's meetings into IMyMeetingInfo entries plus the hasmore and upordown
 * paging flags, then passes itself to MeetingData.UpdateMyMeetingList.
 */
using System.Collections.Generic;
using LitJson;
using System;
using Object = System.Object;

namespace E
{
    [HttpMessagePortalAttribute((int)MessageKeyConst.PK_SC_GetMyMeetingList)]
    public class PK_SC_GetMyMeetingList : BaseHttpResponse
    {
        public bool hasMore;
        /// <summary>
        /// Taken from "upordown" and passed on as is; this class does not interpret it.
        /// </summary>
        public bool upOrDown;
        public List<IMyMeetingInfo> list = new List<IMyMeetingInfo>();

        public PK_SC_GetMyMeetingList()
        {

        }

        public override void DecodeJson(JsonData res)
        {
            // Entries are appended in array order, one IMyMeetingInfo per element.
            JsonData listobj = res["list"];
            for (int i = 0; i < listobj.Count; i++)
            {
                IMyMeetingInfo info = new IMyMeetingInfo();
                info.DecodeJson(listobj[i]);
                list.Add(info);
            }
            hasMore = getBool(res, "hasmore");
            upOrDown = getBool(res, "upordown");
        }

        public override void ProcessMsg()
        {
            AppManager.Instance.MeetingData.UpdateMyMeetingList(this);
        }
    }
}
