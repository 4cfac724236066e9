/*
 * Holds one article or notice record decoded from JSON.
 */
using LitJson;


namespace E
{
    public class IMessageInfo : BaseHttpResponse
    {
        public int myId;    //我的方ID
        public int id;		//全局唯一ID
        public string title; //标题
        public string content;	//文章内容
        public string time;     //发送时间
        public string writer;	//发送编辑
        public string typeName; //文章类型
        public string url;	//文章URL

        /// <summary>
        /// Only id, title and content come from the JSON, so time, writer, typeName and url keep
        /// their earlier values.
        /// </summary>
        public override void DecodeJson(JsonData res)
        {
            id = getInt(res,"id");
            title = res["title"].ToString();
            content = res["content"].ToString();
        }

        /// <summary>
        /// Copies url in addition to the three decoded fields.
        /// </summary>
        public void Copy(IMessageInfo other)
        {
            id = other.id;
            title = other.title;
            content = other.content;
            url = other.url;
        }
    }
}
