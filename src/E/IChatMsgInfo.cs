/*
 * Holds one chat line, the sender name and its text, and adds no DecodeJson override.
 */
namespace E
{
    public class IChatMsgInfo:BaseHttpResponse
    {
        public string userName;     //滚动聊天记录里的名字
        public string chatConten;       //聊天内容
    }
}
