/*
 * Handles a logout response with no payload: DecodeJson reads nothing, and ProcessMsg only calls
 * InformationData.UpdateOutLogin, passing it no data.
 */
using LitJson;
using System;
using Object = System.Object;

namespace E
{
    //退出登录
    [HttpMessagePortalAttribute((int)MessageKeyConst.PK_SC_OutLogin)]
    public class PK_SC_OutLogin : BaseHttpResponse
    {
        public PK_SC_OutLogin()
        {

        }

        public override void DecodeJson(JsonData res)
        {
            
        }

        public override void ProcessMsg()
        {
            AppManager.Instance.InformationData.UpdateOutLogin();
        }
    }
}
