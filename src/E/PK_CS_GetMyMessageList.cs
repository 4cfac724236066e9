/*
 * Requests a page of notices from gn.action.
 */
using System.Text;
using UnityEngine;
using PK;

namespace E
{
    public class PK_CS_GetMyMessageList : BaseHttpRequest
    {
        public int type;
        public int id;  
        public int num;

        public PK_CS_GetMyMessageList()
            : base()
        {
            action = "gn.action";
        }

        /// <summary>
        /// The type field goes first, under the key t, so a type of 1, an id of 0 and a num of 10
        /// give t=1&amp;id=0&amp;num=10.
        /// </summary>
        public override string Encode()
        {
            StringBuilder str = new StringBuilder();
            str.Append("t=");
            str.Append(type);
            str.Append("&id=");
            str.Append(id);
            str.Append("&num=");
            str.Append(num);

            return str.ToString();
        }
    }
}
