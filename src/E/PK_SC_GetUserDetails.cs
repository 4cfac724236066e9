/*
 * Decodes the user record nested under "ru" into a preallocated IUserInfo and passes this object
 * to InformationData.UpdateUserDetails.
 */
using LitJson;
using System;
using Object = System.Object;

namespace E
{
    [HttpMessagePortalAttribute((int)MessageKeyConst.PK_SC_GetUserDetails)]
    public class PK_SC_GetUserDetails : BaseHttpResponse
    {
        /// <summary>
        /// Allocated with the object, so info is never null.
        /// </summary>
        public IUserInfo info = new IUserInfo();

        public PK_SC_GetUserDetails()
        {

        }

        public override void DecodeJson(JsonData res)
        {
            info.DecodeJson(res["ru"]);
        }

        public override void ProcessMsg()
        {
            AppManager.Instance.InformationData.UpdateUserDetails(this);
        }
    }
}
