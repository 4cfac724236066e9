using System.Text;
using UnityEngine;
using PK;

namespace E
{
    //保存要添加的标签
    public class PK_CS_GetUserTags : BaseHttpRequest
    {
        public string userAccount; //用户账号
        public string userTags; //用户标签

        public PK_CS_GetUserTags() : base()
        {
            action = "ts.action?type=2";
        }

        /// <summary>
        /// alltag goes through WriteUTF while ua is sent as it is. Shares ts.action with the tag-list
        /// request, using type=2 here.
        /// </summary>
        public override string Encode()
        {
            StringBuilder str = new StringBuilder();
            str.Append("ua=");
            str.Append(WriteValue(userAccount));
            str.Append("&alltag=");
            str.Append(WriteUTF(userTags));

            return str.ToString();
        }
    }
}
