/*
 * Decodes a page of the user's downline: each non-null "list" element becomes an IUserInfo, then
 * paging flags, three level counts and a t code are read. The counts are also packed into a
 * separate IUserInfo in data. ManageData.UpdateMyOtherUserList therefore receives both the page
 * and a summary.
 */
using System.Collections.Generic;
using LitJson;
using System;
using Object = System.Object;

namespace E
{
    [HttpMessagePortalAttribute((int)MessageKeyConst.PK_SC_GetMyOtherUser)]
    public class PK_SC_GetMyOtherUser : BaseHttpResponse
    {
        public IUserInfo data;
        public bool hasMore;
        public bool upOrDown;

        /// <summary>
        /// Private, so consumers read these counts through data.
        /// </summary>
        private int AllLevel;
        private int OneLevel;
        private int TwoLevel;
        public int t;
        public List<IUserInfo> list = new List<IUserInfo>();

        public PK_SC_GetMyOtherUser()
        {

        }

        public override void DecodeJson(JsonData res)
        {
            JsonData listobj = res["list"];
            for (int i = 0; i < listobj.Count; i++)
            {
                IUserInfo info = new IUserInfo();
                // Null elements are skipped, so list can be shorter than the array; five elements
                // with one null yield four entries.
                if (listobj[i] != null)
                {
                    info.DecodeJson(listobj[i]);
                    list.Add(info);
                }
            }
            hasMore = getBool(res, "hasmore");
            upOrDown = getBool(res, "upordown");

            this.AllLevel = getInt(res, "allnum");
            this.OneLevel= getInt(res, "levelone");
            this.TwoLevel = getInt(res, "leveltwo");
            this.t = getInt(res, "t");

            // data is a summary record, not a list entry. Only its three count fields are set,
            // from "allnum", "levelone" and "leveltwo".
            data = new IUserInfo();
            data.myUserNum = this.AllLevel;
            data.oneGradeNum = this.OneLevel;
            data.twoGradeNum = this.TwoLevel;
        }

        public override void ProcessMsg()
        {
            AppManager.Instance.ManageData.UpdateMyOtherUserList(this);
        }
    }
}
