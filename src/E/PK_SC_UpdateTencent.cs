/*
 * Decodes a state code and the QQ, WeChat and email strings, read with getStr. ProcessMsg passes
 * them to UITipsManager.TencentMsg with the state cast to TencentType.
 */
using LitJson;
using System;
using Object = System.Object;

namespace E
{
    //更新用户联系方式
    [HttpMessagePortalAttribute((int)MessageKeyConst.PK_SC_UpdateTencent)]
    public class PK_SC_UpdateTencent : BaseHttpResponse
    {
        /// <summary>
        /// Private; it is read only when ProcessMsg casts it.
        /// </summary>
        private int state;
        public string QQ;
        public string WeiXin;
        public string Email;

        public PK_SC_UpdateTencent()
        {

        }

        public override void DecodeJson(JsonData res)
        {
            state = getInt(res, "state");
            QQ = getStr(res, "qqNo");
            WeiXin = getStr(res, "weChat");
            Email = getStr(res, "email");
        }

        public override void ProcessMsg()
        {
            UITipsManager.Instance.TencentMsg((TencentType)state,QQ,WeiXin,Email);
        }
    }
}
