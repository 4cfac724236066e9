/*
 * Holds one point of the daily money chart, reading day and money, with money stored as a float.
 */
using LitJson;

namespace E
{
    public class IndexMoneyChart : BaseHttpResponse
    {
        public string time;
        public float money;

        public override void DecodeJson(JsonData res)
        {
            time = res["day"].ToString();
            money = getFloat(res, "money");
        }
    }
}
