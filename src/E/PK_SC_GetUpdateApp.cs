/*
 * Decodes an app-update notice into text from "uc" and a link from "url" through getStr.
 * ProcessMsg passes both to UITipsManager.UpdateApp.
 */
using LitJson;

namespace E
{
    [HttpMessagePortalAttribute((int)MessageKeyConst.PK_SC_GetUpdateApp)]
    public class PK_SC_GetUpdateApp : BaseHttpResponse
    {
        /// <summary>
        /// Private; only ProcessMsg reads them.
        /// </summary>
        private string Content;
        private string UpdateUrl;

        public PK_SC_GetUpdateApp()
        {

        }

        /// <summary>
        /// 获取Decodejson封装的数据
        /// </summary>
        /// <param name="res"></param>
        public override void DecodeJson(JsonData res)
        {
            this.Content = getStr(res, "uc");
            this.UpdateUrl = getStr(res, "url");
        }

        public override void ProcessMsg()
        {
            UITipsManager.Instance.UpdateApp(Content, UpdateUrl);
        }
    }
}
