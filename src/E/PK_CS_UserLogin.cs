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
        /// Values are escaped under systemid, username and password, so any character may be in them.
        /// </summary>
        public override string Encode()
        {
            StringBuilder str = new StringBuilder();
            str.Append("systemid=");
            str.Append(WriteValue(sysId));
            str.Append("&username=");
            str.Append(WriteValue(account));
            str.Append("&password=");
            str.Append(WriteValue(mima));

            return str.ToString();
        }
    }
}
