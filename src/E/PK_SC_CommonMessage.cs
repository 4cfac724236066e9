/*
 * Handles the common-message response. DecodeJson reads a numeric flag and a tip text, and
 * ProcessMsg, which needs those fields and so must run after it, shows them through UITipsManager
 * as a CommonType.
 */
using LitJson;

namespace E
{
    //获取通用信息
    [HttpMessagePortalAttribute((int)MessageKeyConst.PK_SC_CommonMessage)]
    public class PK_SC_CommonMessage : BaseHttpResponse
    {
        private int state;
        private string tips;

        public PK_SC_CommonMessage()
        {

        }

        /// <summary>
        /// 获取Decodejson封装的数据
        /// </summary>
        /// <param name="res"></param>
        public override void DecodeJson(JsonData res)
        {
            state = getInt(res, "flag");
            // Read without a presence check, unlike fields read through the getInt helper.
            tips = res["tip"].ToString();
          
        }

        public override void ProcessMsg()
        {
            if (!AppManager.Instance.UserData.IsLogin)
            {
                // A message that arrives while no user is logged in is dropped, so no tip appears.
                return;
            }
            UITipsManager.Instance.CommonMsg((CommonType)state,tips);
        }
    }
}
