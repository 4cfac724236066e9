/*
 * Requests the index chart data from cis.action with no parameters in the body.
 */
using UnityEngine;

namespace E
{
    public class PK_CS_GetIndexChartInfo : BaseHttpRequest
    {
        public PK_CS_GetIndexChartInfo()
            : base()
        {
            action = "cis.action";
        }

        public override string Encode()
        {
            return string.Empty;
        }
    }
}
