/*
 * Holds one point of the daily user-count chart, made of the day string and its count, read from
 * the keys day and count.
 */
using UnityEngine;
using LitJson;

namespace E
{
    /// <summary>
    /// 用户数统计信息
    /// </summary>
    public class IndexChart : BaseHttpResponse
    {
        public string time;
        public int count;


        public override void DecodeJson(JsonData res)
        {
            time = res["day"].ToString();
            count = getInt(res, "count");
        }
    }
}
