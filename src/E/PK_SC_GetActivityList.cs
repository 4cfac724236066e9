/*
 * Decodes a page of activities: each element of the "list" array becomes an IActivityInfo in array
 * order, then paging flags and a count are read. ProcessMsg requests the index chart data before
 * passing this object to ActivityData.UpdateMyActivityList.
 */
using System.Collections.Generic;
using LitJson;
using System;
using Object = System.Object;

namespace E
{
    [HttpMessagePortalAttribute((int)MessageKeyConst.PK_SC_GetActivityList)]
    public class PK_SC_GetActivityList : BaseHttpResponse
    {
        public bool hasMore;
        public bool upOrDown;
        public int count;
        /// <summary>
        /// Starts empty and is only appended to, so decoding the same instance twice would hold
        /// each entry twice.
        /// </summary>
        public List<IActivityInfo> list = new List<IActivityInfo>();

        public PK_SC_GetActivityList()
        {

        }

        public override void DecodeJson(JsonData res)
        {
            JsonData listobj = res["list"];
            for (int i = 0; i < listobj.Count; i++)
            {
                IActivityInfo info = new IActivityInfo();
                info.DecodeJson(listobj[i]);
                list.Add(info);
            }
            hasMore = getBool(res, "hasmore");
            upOrDown = getBool(res, "upordown");
            count = getInt(res, "count");
        }

        public override void ProcessMsg()
        {
            //请求网站的访问数据，解决发送顺序导致控制台刷新数据问题
            HttpNetworkManager.Instance.SendGetIndexChartInfo();
            AppManager.Instance.ActivityData.UpdateMyActivityList(this);
        }
    }
}
