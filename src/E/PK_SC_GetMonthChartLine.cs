/*
 * Decodes a month of chart data into two lists and passes the object to
 * UserData.UpdateMonthIndexChartInfo. It uses the same "list" and "listmoney" arrays and the same
 * element types as the home-page chart response.
 */
using System.Collections.Generic;
using LitJson;
using System;
using UnityEngine;
using Object = System.Object;

namespace E
{
    [HttpMessagePortalAttribute((int) MessageKeyConst.PK_SC_GetMonthChartLine)]
    public class PK_SC_GetMonthChartLine : BaseHttpResponse
    {
        /// <summary>
        /// Both lists start empty and are only appended to during decoding.
        /// </summary>
        public List<IndexChart> infoList = new List<IndexChart>();
        public List<IndexMoneyChart> moneychartList = new List<IndexMoneyChart>();

        public PK_SC_GetMonthChartLine()
        {

        }

        public override void DecodeJson(JsonData res)
        {
            // Each array entry becomes one new element in array order; an empty array leaves its
            // list empty.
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
        }

        public override void ProcessMsg()
        {
            AppManager.Instance.UserData.UpdateMonthIndexChartInfo(this);
        }

    }

}
