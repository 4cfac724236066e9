/*
 * Decodes the "list" array into plain strings in array order and passes itself to
 * ManageData.UpdateMyTags.
 */
using System.Collections.Generic;
using LitJson;
using System;
using Object = System.Object;

namespace E
{
    //获取推荐统战标签
    [HttpMessagePortalAttribute((int)MessageKeyConst.PK_SC_GetMyTags)]
    public class PK_SC_GetMyTags : BaseHttpResponse
    {
        public List<string> myTags = new List<string>();

        public PK_SC_GetMyTags()
        {

        }

        public override void DecodeJson(JsonData res)
        {
            JsonData listobj = res["list"];
            for (int i = 0; i < listobj.Count; i++)
            {
                // Elements are converted with ToString without checking their JSON type; an empty
                // array leaves myTags empty.
                myTags.Add(listobj[i].ToString());
            }
        }

        public override void ProcessMsg()
        {
            AppManager.Instance.ManageData.UpdateMyTags(this);
        }
    }
}
