/*
 * Requests the monthly chart line data from cim.action with an empty body.
 */
using UnityEngine;

namespace E
{
    public class PK_CS_GetMonthChartLineInfo : BaseHttpRequest
    {
        public PK_CS_GetMonthChartLineInfo()
            : base()
        {
            action = "cim.action";
        }

        public override string Encode()
        {
            return string.Empty;
        }
    }
}
