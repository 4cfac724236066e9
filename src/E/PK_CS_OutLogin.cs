/*
 * Logout request to exit.action whose Encode returns an empty body.
 */
using UnityEngine;
using PK;

namespace E
{
    public class PK_CS_OutLogin : BaseHttpRequest
    {
        public PK_CS_OutLogin()
            : base()
        {
            action = "exit.action";
        }

        public override string Encode()
        {
            return string.Empty;
        }
    }
}
