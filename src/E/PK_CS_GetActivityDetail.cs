/*
 * Requests one activity's details from ad.action, sending the activity id under the key aid.
 */
using System.Text;
using UnityEngine;

namespace E
{
    public class PK_CS_GetActivityDetail : BaseHttpRequest
    {
        public int id;  //活动id

        public PK_CS_GetActivityDetail():base()
        {
            action = "ad.action";
        }

        /// <summary>
        /// Produces aid=7 for an id of 7, and no other key is sent.
        /// </summary>
        public override string Encode()
        {
            StringBuilder str = new StringBuilder();
            str.Append("aid=");
            str.Append(id);

            return str.ToString();
        }        
    }
}
