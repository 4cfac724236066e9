/*
 * Decodes the home-page response: a chart list and a money chart list, several URLs and user
 * identity strings, a grade label mapped from the numeric user type, and two optional parts.
 * ProcessMsg passes the whole object to UserData.UpdateIndexChartInfo, which reads these public
 * fields.
 */
using System.Collections.Generic;
using LitJson;
using System;
using UnityEngine;
using Object = System.Object;

namespace E
{
    [HttpMessagePortalAttribute((int)MessageKeyConst.PK_SC_GetIndexChart)]
    public class PK_SC_GetIndexChart : BaseHttpResponse
    {
        public List<IndexChart> infoList = new List<IndexChart>();
        public List<IndexMoneyChart> moneychartList = new List<IndexMoneyChart>();
        public string imageurl;
        public string newAccounturl;
        public string TuiGuangImage;
        public string userName;
        public string UserId;
        public string systemId;
        public string UserGrade;
        /// <summary>
        /// Stays 0 unless the response carries an "aCount" key.
        /// </summary>
        public int tipNum;
        /// <summary>
        /// Allocated up front so it is never null; it keeps its defaults when the "no" key is
        /// absent.
        /// </summary>
        public IMessageInfo message = new IMessageInfo();
        private static Dictionary<string, int> cf;

        public PK_SC_GetIndexChart()
        {

        }

        public override void DecodeJson(JsonData res)
        {
            JsonData listobj = res["list"];
            for (int i = 0; i < listobj.Count; i++)
            {
                IndexChart info = new IndexChart();
                info.DecodeJson(listobj[i]);
                infoList.Add(info);
            }

            JsonData listmoneyobj = res["listmoney"];
            for (int k = 0; k < listmoneyobj.Count; k++)
            {
                IndexMoneyChart info = new IndexMoneyChart();
                info.DecodeJson(listmoneyobj[k]);
                moneychartList.Add(info);
            }
            // These keys are read without a presence check, unlike "no" and "aCount" below.
            imageurl = res["imgurl"].ToString();
            newAccounturl = res["url"].ToString();
            TuiGuangImage = res["wurl"].ToString();
            UserId = res["useraccount"].ToString();
            userName = res["username"].ToString();
            // The usertype code is replaced by a display label, so consumers of UserGrade never
            // see the raw code.
            UserGrade = GetGradeName(res["usertype"].ToString());
            systemId = res["systemid"].ToString();
            if (res.Keys.Contains("no"))
            {
                message.DecodeJson(res["no"]);
            }
            if (res.Keys.Contains("aCount"))
            {
                tipNum = getInt(res, "aCount");
            }
        }

        public override void ProcessMsg()
        {
            AppManager.Instance.UserData.UpdateIndexChartInfo(this);
        }

        /// <summary>
        /// Maps the user-type code to a label. The order is not by rank: "1" gives 二级代理 and "2"
        /// gives 一级代理, while "3" and "4" give 金牌代理 and 超级代理. Any other value, such as "0" or "5",
        /// gives 普通用户.
        /// </summary>
        private string GetGradeName(string index)
        {
            switch (index)
            {
                case "1":
                    return "二级代理";
                case "2":
                    return "一级代理";
                case "3":
                    return "金牌代理";
                case "4":
                    return "超级代理";
                default:
                    return "普通用户";
            }
        }
    }
}
