/*
 * Signals that WebView2 cannot be used yet. It adds no state, offers the standard exception
 * constructors, and uses the protected one to rebuild an instance during binary deserialization.
 */
using System;
using System.Runtime.Serialization;

namespace Aras.Tools.WebView
{
    [Serializable]
    public class WebView2NotReadyException : Exception
    {
        public WebView2NotReadyException()
        {
        }

        public WebView2NotReadyException(string message) : base(message)
        {
        }

        public WebView2NotReadyException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected WebView2NotReadyException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
