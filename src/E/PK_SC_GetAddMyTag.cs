/*
 * Decodes the add-tag response into a flag and the "list" array of tag strings in array order,
 * then passes itself to ManageData.UpdateAddMyTags.
 */
using System.Collections.Generic;
using LitJson;

namespace E
{
    //添加我的标签
    [HttpMessagePortalAttribute((int)MessageKeyConst.PK_SC_GetAddMyTag)]
    public class PK_SC_GetAddMyTag: BaseHttpResponse
    {
        public int flag;
        public List<string> myTags = new List<string>(); 

        public PK_SC_GetAddMyTag()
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
                // Each element is converted with ToString, with no check of its JSON type; an
                // empty array leaves myTags empty.
                myTags.Add(listobj[i].ToString());
            }
           
        }

        public override void ProcessMsg()
        {
            AppManager.Instance.ManageData.UpdateAddMyTags(this);
        }
    }
}
