/*
 * Creates a notice through addn.action, sending a title, a user value and the content.
 */
using System.Text;
using UnityEngine;

namespace E
{
    public class PK_CS_GetSetMessageInfo : BaseHttpRequest
    {
        public string  title;    //标题
        public int user;
        public string content;      //通知内容

        public PK_CS_GetSetMessageInfo()
            : base()
        {
            action = "addn.action";
        }

        /// <summary>
        /// Title and content pass through WriteUTF under ti and c, while user is appended as a
        /// plain integer under tu.
        /// </summary>
        public override string Encode()
        {
            StringBuilder str = new StringBuilder();
            str.Append("ti=");
            str.Append(WriteUTF(title));
            str.Append("&tu=");
            str.Append(user);
            str.Append("&c=");
            str.Append(WriteUTF(content));

            return str.ToString();
        }
    }
}
