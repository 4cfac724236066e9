using System.Text;
using UnityEngine;
using PK;

namespace E
{
    public class PK_CS_UpdateTencent : BaseHttpRequest
    {
        public string qq;       //需要更新的qq
        public string weixin;   //需要更新的微信
        public string email;    //需要更新邮箱

        public PK_CS_UpdateTencent()
            : base()
        {
            action = "udd.action";
        }

        /// <summary>
        /// Only weixin goes through WriteUTF, while qq and email are sent as typed. All three keys
        /// are always sent, empty when null.
        /// </summary>
        public override string Encode()
        {
            StringBuilder str = new StringBuilder();
            str.Append("qq=");
            str.Append(WriteValue(qq));
            str.Append("&weixin=");
            str.Append(WriteUTF(weixin));
            str.Append("&email=");
            str.Append(WriteValue(email));

            return str.ToString();
        }
    }
}
