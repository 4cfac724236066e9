using System;

namespace E
{
    /// <summary>
    /// Marks a reply class with the protocolId it handles.
    /// </summary>
    public class HttpMessagePortalAttribute : Attribute
    {
        public int key;

        public HttpMessagePortalAttribute(int key)
        {
            this.key = key;
        }
    }
}
