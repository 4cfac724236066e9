/*
 * Request that sends the user's feedback text to fb.action as one advice field.
 */
using System.Text;
using UnityEngine;

namespace E
{
    public class PK_CS_Proposal : BaseHttpRequest
    {
        public string advice;   //意见反馈内容

        public PK_CS_Proposal()
            : base()
        {
            action = "fb.action";
        }

        public override string Encode()
        {
            StringBuilder str = new StringBuilder();
            str.Append("advice=");
            // WriteUTF escapes the text twice, so it still reaches the server escaped once.
            str.Append(WriteUTF(advice));

            return str.ToString();
        }
    }
}
