/*
 * Registers a client-side message inspector on a WCF endpoint, so that a callback supplied by the
 * caller can edit the HTTP request properties of every outgoing message. Only ApplyClientBehavior
 * does any work; the binding, dispatch and validation hooks are empty.
 */
using System;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Aras.LORDEREL
{
    internal class HttpRequestHeaderBehavior : IEndpointBehavior
    {
        private readonly Action<HttpRequestMessageProperty> _requestInspectorMethod;

        /// <summary>
        /// A null callback is not rejected here. The inspector's constructor throws
        /// ArgumentNullException when the behavior is applied to a client.
        /// </summary>
        internal HttpRequestHeaderBehavior(Action<HttpRequestMessageProperty> requestInspectorMethod)
        {
            _requestInspectorMethod = requestInspectorMethod;
        }

        void IEndpointBehavior.AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        void IEndpointBehavior.ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            if (clientRuntime == null)
            {
                throw new ArgumentNullException(nameof(clientRuntime));
            }

            var requestInspector = new HttpRequestHeaderInspector(_requestInspectorMethod);
            clientRuntime.ClientMessageInspectors.Add(requestInspector);
        }

        void IEndpointBehavior.ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        void IEndpointBehavior.Validate(ServiceEndpoint endpoint)
        {
        }
    }
}
