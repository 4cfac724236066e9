using System.Text;
using UnityEngine;
using PK;

namespace E
{
    public class PK_CS_UserLogin : BaseHttpRequest
    {
        public string sysId;
        public string account;
        public string mima;

        public PK_CS_UserLogin()
            : base()
        {
            action = "login.action";
        }

        /// <summary>
        /// Values are appended unescaped under systemid, username and password, so none may contain
        /// &amp; or =.
        /// </summary>
        public override string Encode()
        {
            StringBuilder str = new StringBuilder();
            str.Append("systemid=");
            str.Append(sysId);
            str.Append("&username=");
            str.Append(account);
            str.Append("&password=");
            str.Append(mima);

            return str.ToString();
        }
    }
}
