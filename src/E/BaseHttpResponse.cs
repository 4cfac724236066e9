using System;
using System.Globalization;
using LitJson;

namespace E
{
    /// <summary>
    /// Base of every reply and of the rows it carries. The get helpers give the type's default when
    /// the key is missing or null.
    /// </summary>
    public class BaseHttpResponse
    {
        public virtual void DecodeJson(JsonData res)
        {
        }

        public virtual void ProcessMsg()
        {
        }

        protected int getInt(JsonData res, string key)
        {
            int value;
            int.TryParse(getStr(res, key), out value);
            return value;
        }

        /// <summary>
        /// true, "true", "True" and 1 count as true.
        /// </summary>
        protected bool getBool(JsonData res, string key)
        {
            string value = getStr(res, key);
            return value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
        }

        protected string getStr(JsonData res, string key)
        {
            if (!res.Keys.Contains(key) || res[key] == null)
            {
                return string.Empty;
            }
            return res[key].ToString();
        }

        protected float getFloat(JsonData res, string key)
        {
            float value;
            float.TryParse(getStr(res, key), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
            return value;
        }
    }
}
