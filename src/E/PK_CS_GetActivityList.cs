/*
 * Requests a page of activities from ga.action.
 */
using System.Text;
using UnityEngine;

namespace E
{
    public class PK_CS_GetActivityList : BaseHttpRequest
    {
        public int id;
        public int num;

        public PK_CS_GetActivityList()
            : base()
        {
            action = "ga.action";
        }

        /// <summary>
        /// Builds id=...&amp;num=..., so an id of 0 and a num of 10 give the body id=0&amp;num=10.
        /// </summary>
        public override string Encode()
        {
            StringBuilder str = new StringBuilder();
            str.Append("id=");
            str.Append(id);
            str.Append("&num=");
            str.Append(num);

            return str.ToString();
        }

    }
}
