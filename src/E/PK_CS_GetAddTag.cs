/*
 * Sends a tag to to.action, with type=1 already part of the action string.
 */
using System.Text;
using UnityEngine;
using PK;

namespace E
{
    public class PK_CS_GetAddTag : BaseHttpRequest
    {
        public string tag;  //添加的标签

        public PK_CS_GetAddTag() : base()
        {
            action = "to.action?type=1";
        }

        /// <summary>
        /// The tag passes through WriteUTF before it goes under the tag key.
        /// </summary>
        public override string Encode()
        {
            StringBuilder str = new StringBuilder();
            str.Append("tag=");
            str.Append(WriteUTF(tag));

            return str.ToString();
        }
    }
}
