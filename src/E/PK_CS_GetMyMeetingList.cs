/*
 * Paged meeting list request whose action is an empty string, while Encode sends id and num, for
 * example id=0&num=20.
 */
using System.Text;
using UnityEngine;
using PK;

namespace E
{
    public class PK_CS_GetMyMeetingList : BaseHttpRequest
    {
        public int id;
        public int num;

        public PK_CS_GetMyMeetingList()
            : base()
        {
            action = "";
        }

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
