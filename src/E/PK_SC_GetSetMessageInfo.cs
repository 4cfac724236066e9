/*
 * Reads a single result code from "info" and shows it through UITipsManager.HandlerCommonMsg as an
 * IResult; no other state is kept or updated.
 */
using LitJson;
using System;
using Object = System.Object;

namespace E
{
    //获取设置消息
    [HttpMessagePortalAttribute((int)MessageKeyConst.PK_SC_GetSetMessageInfo)]
    public class PK_SC_GetSetMessageInfo : BaseHttpResponse
    {
        private int state;

        public PK_SC_GetSetMessageInfo()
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
