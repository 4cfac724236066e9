/*
 * Reads the result code from "info" and shows it through UITipsManager.HandlerCommonMsg as an
 * IResult. This class stores nothing else and sets no login state itself.
 */
using LitJson;
using System;
using Object = System.Object;

namespace E
{
    //玩家登录
    [HttpMessagePortalAttribute((int)MessageKeyConst.PK_SC_UserLogin)]
    public class PK_SC_UserLogin : BaseHttpResponse
    {
        private int state;

        public PK_SC_UserLogin()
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
