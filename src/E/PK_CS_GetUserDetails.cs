/*
 * Requests user details from ui.action, and the body is always the fixed string t=1, with no
 * fields to set.
 */
using System.Text;
using UnityEngine;

namespace E
{
    public class PK_CS_GetUserDetails : BaseHttpRequest
    {
        public PK_CS_GetUserDetails()
            : base()
        {
            action = "ui.action";
        }

        public override string Encode()
        {
            StringBuilder str = new StringBuilder();
            str.Append("t=");
            str.Append("1");

            return str.ToString();
        }
    }
}
