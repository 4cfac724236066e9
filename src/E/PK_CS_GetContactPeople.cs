/*
 * Requests the contact list from gcl.action, keeping the base Encode.
 */
using UnityEngine;
using PK;

namespace E
{
    public class PK_CS_GetContactPeople : BaseHttpRequest
    {
        public PK_CS_GetContactPeople():base()
        {
            action = "gcl.action";
        }

        
    }
}
