/*
 * Requests one article from gnd.action, with Encode sending only the id, for example id=12.
 */
using System.Text;
using UnityEngine;
using PK;

namespace E
{
    public class PK_CS_GetMessageDetail : BaseHttpRequest
    {
        public int id;      //文章的id
        public PK_CS_GetMessageDetail()
            : base()
        {
            action = "gnd.action";
        }

        public override string Encode()
        {
            StringBuilder str = new StringBuilder();
            str.Append("id=");
            str.Append(id);

            return str.ToString();
        }
    }
}
