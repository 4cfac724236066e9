/*
 * Requests a page of points or currency records from gs.action.
 */
using System.Text;
using UnityEngine;

namespace E
{
    public class PK_CS_GetIntegralList : BaseHttpRequest
    {
        public int id;
        public int t;       //（想要积分还是货币）0是积分，1是货币
        /// <summary>
        /// Stays at 15 when the caller sets nothing.
        /// </summary>
        public int num =15;

        public PK_CS_GetIntegralList()
            : base()
        {
            action = "gs.action";
        }

        /// <summary>
        /// An id of 0 and a t of 1 with the default num give id=0&amp;t=1&amp;num=15.
        /// </summary>
        public override string Encode()
        {
            StringBuilder str = new StringBuilder();
            str.Append("id=");
            str.Append(id);
            str.Append("&t=");
            str.Append(t);
            str.Append("&num=");
            str.Append(num);

            return str.ToString();
        }
    }
}
