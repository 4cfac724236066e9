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
        /// The field id goes under key userid. All values are appended unescaped, so they must not
        /// contain &amp; or =.
        /// </summary>
        public override string Encode()
        {
            StringBuilder str = new StringBuilder();
            str.Append("userid=");
            str.Append(id); 
            str.Append("&old=");
            str.Append(old);
            str.Append("&new1=");
            str.Append(new1);
            str.Append("&new2=");
            str.Append(new2);

            return str.ToString();
        }
    }
}
