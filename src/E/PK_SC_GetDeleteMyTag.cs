/*
 * Decodes the delete-tag response into a flag and the "list" array of tag strings in array order,
 * then passes itself to ManageData.UpdateDeleteMyTags.
 */
using System.Collections.Generic;
using LitJson;

namespace E
{
    //删除我的标签
    [HttpMessagePortalAttribute((int)MessageKeyConst.PK_SC_GetDeleteMyTag)]
    public class PK_SC_GetDeleteMyTag: BaseHttpResponse
    {
        public int flag;
        public List<string> MyTags = new List<string>();

        public PK_SC_GetDeleteMyTag()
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
                // Elements are converted with ToString without a type check; the field here is
                // spelled MyTags, not myTags as in the add response.
                MyTags.Add(listobj[i].ToString());
            }
           
        }

        public override void ProcessMsg()
        {
            AppManager.Instance.ManageData.UpdateDeleteMyTags(this);
        }
    }
}
