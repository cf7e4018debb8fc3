using System;
using System.Net.Http;

namespace Aras.LORDEREL
{
	/// <summary>
	/// Sends one HTTP request: builds it with createRequest and hands it to sendRequest.
	/// </summary>
	internal interface IRequestSender
	{
		HttpResponseMessage GetResponse(Func<HttpRequestMessage> createRequest, Func<HttpRequestMessage, HttpResponseMessage> sendRequest);
	}

	/// <summary>
	/// A failed send, or an answer whose status is no success, is thrown as a
	/// LorderelHttpRequestException that carries the answer when there is one.
	/// </summary>
	internal class HttpRequestSender : IRequestSender
	{
		public HttpResponseMessage GetResponse(Func<HttpRequestMessage> createRequest, Func<HttpRequestMessage, HttpResponseMessage> sendRequest)
		{
			HttpResponseMessage response;
			try
			{
				response = sendRequest(createRequest());
			}
			catch (HttpRequestException e)
			{
				throw new LorderelHttpRequestException(e.Message, e, null);
			}

			if (!response.IsSuccessStatusCode)
			{
				throw new LorderelHttpRequestException("The server answered " + (int)response.StatusCode + " " + response.ReasonPhrase, null, response);
			}
			return response;
		}
	}
}
