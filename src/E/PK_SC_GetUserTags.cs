/*
 * Decodes the user-tags response into a flag and the "list" array of tag strings in array order,
 * then passes itself to ManageData.UpdateUserTags.
 */
using System.Collections.Generic;
using LitJson;

namespace E
{
    //获取我已加入的标签
    [HttpMessagePortalAttribute((int)MessageKeyConst.PK_SC_GetUserTags)]
    public class PK_SC_GetUserTags: BaseHttpResponse
    {
        public int flag;
        public List<string> userTags = new List<string>();

        public PK_SC_GetUserTags()
        {

        }

        /// <summary>
        /// 获取Decodejson封装的数据
        /// </summary>
        /// <param name="res"></param>
        public override void DecodeJson(JsonData res)
        {
            flag = getInt(res, "flag");
            JsonData listobj = res["list"];
            for (int i = 0; i < listobj.Count; i++)
            {
                // Elements are converted with ToString with no type check; an empty array leaves
                // userTags empty.
                userTags.Add(listobj[i].ToString());
            }
           
        }

        public override void ProcessMsg()
        {
            AppManager.Instance.ManageData.UpdateUserTags(this);
        }
    }
}
