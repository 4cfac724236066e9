using System;
using System.Collections.Generic;

namespace E
{
    /// <summary>
    /// Creates the reply class whose HttpMessagePortalAttribute carries the protocolId, or null for
    /// none. The map is built on the first call.
    /// </summary>
    public static class HttpMessageHandler
    {
        private static Dictionary<int, Type> _types;

        public static BaseHttpResponse Handle(int pid)
        {
            if (_types == null)
            {
                _types = new Dictionary<int, Type>();
                foreach (Type type in typeof(BaseHttpResponse).Assembly.GetTypes())
                {
                    foreach (HttpMessagePortalAttribute portal in type.GetCustomAttributes(typeof(HttpMessagePortalAttribute), false))
                    {
                        _types[portal.key] = type;
                    }
                }
            }
            Type found;
            return _types.TryGetValue(pid, out found) ? (BaseHttpResponse)Activator.CreateInstance(found) : null;
        }
    }
}
