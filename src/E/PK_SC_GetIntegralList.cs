/*
 * Decodes a points page. Paging flags, four totals and a type code are read first, the totals are
 * copied into an IntegralNumInfo, and then only the list that matches the type is filled.
 * ProcessMsg hands the object to InformationData.UpdateIntegralPanel.
 */
using LitJson;
using System;
using System.Collections.Generic;
using Object = System.Object;

namespace E
{
    //获取积分数据
    [HttpMessagePortalAttribute((int)MessageKeyConst.PK_SC_GetIntegralList)]
    public class PK_SC_GetIntegralList : BaseHttpResponse
    {
        public bool hasMore;
        public bool upOrDown;
        public int rusAll;
        public int racAll;
        public int rraAll;
        public int All;

        public IIntegralType type;
        public IntegralNumInfo info;
        public List<IntegralInfo> list = new List<IntegralInfo>();
        /// <summary>
        /// deductList and rewardList share the element type OtherIntegraoInfo; the type code
        /// decides which one is filled.
        /// </summary>
        public List<OtherIntegraoInfo> deductList = new List<OtherIntegraoInfo>();
        public List<OtherIntegraoInfo> rewardList = new List<OtherIntegraoInfo>();

        public PK_SC_GetIntegralList()
        {

        }

        public override void DecodeJson(JsonData res)
        {
            hasMore = getBool(res, "hasmore");
            upOrDown = getBool(res, "upordown");
            rusAll = getInt(res, "rusAll");
            racAll = getInt(res, "racAll");
            rraAll = getInt(res, "rraAll");
            All = getInt(res, "all");
            // The "t" code is cast straight to IIntegralType; a code matching none of the branches
            // below leaves all three lists empty.
            type = (IIntegralType)getInt(res, "t");
           
            // Must follow the total reads above, because InteInfo copies the fields rather than
            // reading the JSON; called earlier, it would copy zeros.
            InteInfo();
            // Only one array is read per response. TuiJian reads "rusList" into list, Deduct reads
            // "racList" into deductList, and Reward reads "rraList" into rewardList; the other
            // arrays are ignored even if present.
            if (type == IIntegralType.TuiJian)
            {
                JsonData listobj = res["rusList"];
                for (int i = 0; i < listobj.Count; i++)
                {
                    IntegralInfo info = new IntegralInfo();
                    info.DecodeJson(listobj[i]);
                    list.Add(info);
                }
            }
            else if (type == IIntegralType.Deduct)
            {
                JsonData listobj = res["racList"];
                for (int i = 0; i < listobj.Count; i++)
                {
                    OtherIntegraoInfo info = new OtherIntegraoInfo();
                    info.DecodeJson(listobj[i]);
                    deductList.Add(info);
                }
            }
            else if (type == IIntegralType.Reward)
            {
                JsonData listobj = res["rraList"];
                for (int i = 0; i < listobj.Count; i++)
                {
                    OtherIntegraoInfo info = new OtherIntegraoInfo();
                    info.DecodeJson(listobj[i]);
                    rewardList.Add(info);
                }
            }
            
        }

        /// <summary>
        /// Builds a fresh IntegralNumInfo from the current total fields each time it is called,
        /// with no arithmetic; rusAll 10, racAll 3, rraAll 5 and All 18 carry over unchanged.
        /// </summary>
        public void InteInfo()
        {
            this.info = new IntegralNumInfo();
            this.info.rusAll = this.rusAll;
            this.info.racAll = this.racAll;
            this.info.rraAll = this.rraAll;
            this.info.All = this.All;
        }

        public override void ProcessMsg()
        {
            AppManager.Instance.InformationData.UpdateIntegralPanel(this);
        }
    }
}
