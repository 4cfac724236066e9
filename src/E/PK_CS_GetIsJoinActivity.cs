/*
 * Sends an activity id to aj.action under the key aid, the same key the detail request uses.
 */
using System.Text;
using UnityEngine;

namespace E
{
    public class PK_CS_GetIsJoinActivity : BaseHttpRequest
    {
        public int id;

        public PK_CS_GetIsJoinActivity()
            : base()
        {
            action = "aj.action";
        }

        public override string Encode()
        {
            StringBuilder str = new StringBuilder();
            str.Append("aid=");
            str.Append(id);

            return str.ToString();
        }
    }
}
