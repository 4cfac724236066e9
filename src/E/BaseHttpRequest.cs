using System;

namespace E
{
    /// <summary>
    /// Base of every request: action is the path after GameIP, and Encode gives the "k=v&amp;k=v"
    /// fields sent after uid and phonetype.
    /// </summary>
    public class BaseHttpRequest
    {
        public string action;
        public Action MsgBackAction;

        public virtual string Encode()
        {
            return string.Empty;
        }

        /// <summary>
        /// Gets the reply text when it is not JSON.
        /// </summary>
        public virtual void Decode(string text)
        {
        }

        /// <summary>
        /// URL-encodes one value twice: SendHttpRequest takes one escape off, so the server gets it
        /// escaped once; null gives an empty value.
        /// </summary>
        protected string WriteUTF(string value)
        {
            return WriteValue(Uri.EscapeDataString(value ?? string.Empty));
        }

        /// <summary>
        /// URL-encodes one value, so "&amp;", "=" or "?" in it cannot split the fields; SendHttpRequest
        /// takes the escape off again. Null gives an empty value.
        /// </summary>
        protected string WriteValue(string value)
        {
            return Uri.EscapeDataString(value ?? string.Empty);
        }
    }
}
