/*
 * Request whose action and encoded body are both empty strings.
 */
using System.Text;
using UnityEngine;
using PK;

namespace E
{
    public class PK_CS_GetCommissionDetails : BaseHttpRequest
    {
        public PK_CS_GetCommissionDetails()
            : base()
        {
            action = "";
        }

        public override string Encode()
        {
            return string.Empty;
        }
    }
}
