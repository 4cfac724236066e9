/*
 * Sends the app's version string to edi.action under the key edition.
 */
using System.Text;
using UnityEngine;

namespace E
{
    public class PK_CS_GetUpdateApp : BaseHttpRequest
    {
        public string versionCode;
        public PK_CS_GetUpdateApp()
            : base()
        {
            action = "edi.action";
        }

        /// <summary>
        /// versionCode is appended raw, so a null value yields just edition=.
        /// </summary>
        public override string Encode()
        {
            StringBuilder str = new StringBuilder();
            str.Append("edition=");
            str.Append(versionCode);

            return str.ToString();
        }
    }
}
