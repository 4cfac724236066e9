/*
 * Reads the result code from "info" and shows it as an IResult through
 * UITipsManager.HandlerCommonMsg; nothing else is stored.
 */
using LitJson;
using System;
using Object = System.Object;

namespace E
{
    //更新密码
    [HttpMessagePortalAttribute((int)MessageKeyConst.PK_SC_UpdatePass)]
    public class PK_SC_UpdatePass : BaseHttpResponse
    {
        private int state;

        public PK_SC_UpdatePass()
        {

        }

        public override void DecodeJson(JsonData res)
        {
            state = getInt(res, "info");
        }

        public override void ProcessMsg()
        {
            UITipsManager.Instance.HandlerCommonMsg((IResult)state);
        }
    }
}
