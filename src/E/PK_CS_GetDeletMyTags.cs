/*
 * Sends one tag to to.action with type=2, the same endpoint the add-tag request uses with type=1,
 * and the tag passes through WriteUTF.
 */
using System.Text;
using UnityEngine;

namespace E
{
    public class PK_CS_GetDeletMyTags : BaseHttpRequest
    {
        public string  tag;  //要删除的标签

        public PK_CS_GetDeletMyTags()
            : base()
        {
            action = "to.action?type=2";
        }

        public override string Encode()
        {
            StringBuilder str = new StringBuilder();
            str.Append("tag=");
            str.Append(WriteUTF(tag));

            return str.ToString();
        }
    }
}
