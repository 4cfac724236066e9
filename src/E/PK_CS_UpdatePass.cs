using System.Text;
using UnityEngine;
using PK;

namespace E
{
    public class PK_CS_UpdatePass : BaseHttpRequest
    {

        public string id;
        public string old;
        public string new1;
        public string new2;

        public PK_CS_UpdatePass()
            : base()
        {
            action = "cp.action";
        }

        /// <summary>
        /// The field id goes under key userid. All values are escaped, so any character may be in
        /// them.
        /// </summary>
        public override string Encode()
        {
            StringBuilder str = new StringBuilder();
            str.Append("userid=");
            str.Append(WriteValue(id)); 
            str.Append("&old=");
            str.Append(WriteValue(old));
            str.Append("&new1=");
            str.Append(WriteValue(new1));
            str.Append("&new2=");
            str.Append(WriteValue(new2));

            return str.ToString();
        }
    }
}
