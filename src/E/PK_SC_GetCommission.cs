/*
 * Decodes a page of commission records: every "list" element becomes an ICommissionInfo in array
 * order, then paging flags, a count, a total amount and a ct value are read. ProcessMsg hands the
 * object to CommissiomData.UpdateMyCommissionList.
 */
using System.Collections.Generic;
using LitJson;
using System;
using Object = System.Object;

namespace E
{
    //佣金列表
    [HttpMessagePortalAttribute((int)MessageKeyConst.PK_SC_GetCommission)]
    public class PK_SC_GetCommission : BaseHttpResponse
    {
        public bool hasMore;
        public bool upOrDown;
        public int count;
        public string allMoney;
        public int ct;
        public List<ICommissionInfo> list = new List<ICommissionInfo>();

        public PK_SC_GetCommission()
        {

        }

        public override void DecodeJson(JsonData res)
        {
            JsonData listobj = res["list"];
            for (int i = 0; i < listobj.Count; i++)
            {
                ICommissionInfo info = new ICommissionInfo();
                info.DecodeJson(listobj[i]);
                list.Add(info);
            }
            hasMore = getBool(res, "hasmore");
            upOrDown = getBool(res, "upordown");
            count = getInt(res, "count");
            // The total is kept as the ToString form of the JSON value, not parsed into a number.
            allMoney = res["allMoney"].ToString();
            ct = getInt(res, "ct");
        }

        public override void ProcessMsg()
        {
            AppManager.Instance.CommissiomData.UpdateMyCommissionList(this);
        }
    }
}
