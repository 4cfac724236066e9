/*
 * Sends two string lists, names and accounts, as JSON arrays, and action stays at whatever the
 * base constructor gives.
 */
using System.Text;
using UnityEngine;
using PK;
using LitJson;
using System.Collections.Generic;

namespace E
{
    public class PK_CS_GetChatRoom : BaseHttpRequest
    {
        public List<string> userName;
        public List<string> userAccount;

        public override string Encode()
        {
            StringBuilder str = new StringBuilder();
            str.Append("userName=");
            str.Append(WriteValue(WWW.EscapeURL(JsonMapper.ToJson(userName))));
            str.Append("&userAccount=");
            str.Append(WriteValue(WWW.EscapeURL(JsonMapper.ToJson(userAccount))));
            return str.ToString();
        }
    }
}
