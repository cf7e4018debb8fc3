/*
 * Runs a callback on the HTTP request property of each outgoing WCF message just before it is
 * sent, so headers can be set per request. The message's existing property is reused if it has
 * one; otherwise a new one is created and attached. No correlation state is returned, and replies
 * are left untouched.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;

namespace Aras.LORDEREL
{
    internal class HttpRequestHeaderInspector : IClientMessageInspector
    {
        private readonly Action<HttpRequestMessageProperty> _requestInspectorMethod;

        internal HttpRequestHeaderInspector(Action<HttpRequestMessageProperty> requestInspectorMethod)
        {
            _requestInspectorMethod = requestInspectorMethod ?? throw new ArgumentNullException(nameof(requestInspectorMethod));
        }

        void IClientMessageInspector.AfterReceiveReply(ref Message reply, object correlationState)
        {
        }

        object IClientMessageInspector.BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            HttpRequestMessageProperty httpRequestProperty;
            // If the stored value is not an HttpRequestMessageProperty, the as-cast yields null
            // and the callback receives null.
            if (request.Properties.TryGetValue(HttpRequestMessageProperty.Name, out var v))
            {
                httpRequestProperty = v as HttpRequestMessageProperty;
            }
            else
            {
                httpRequestProperty = new HttpRequestMessageProperty();
                request.Properties.Add(HttpRequestMessageProperty.Name, httpRequestProperty);
            }

            _requestInspectorMethod(httpRequestProperty);
            return null;
        }
    }
}
