/*
 * Requests the tag list from ts.action with type=1, keeping the base Encode.
 */
using UnityEngine;

namespace E
{
    public class PK_CS_GetMyTags : BaseHttpRequest
    {
        public PK_CS_GetMyTags() : base()
        {
            action = "ts.action?type=1";
        }

    }
}
