using System;
using System.Net.Http;

namespace Aras.LORDEREL
{
	/// <summary>
	/// An HTTP request to the server or the vault that failed; Response is null when no answer came.
	/// </summary>
	[Serializable]
	internal class LorderelHttpRequestException : HttpRequestException
	{
		[NonSerialized]
		private readonly HttpResponseMessage _response;

		internal LorderelHttpRequestException(string message, Exception innerException, HttpResponseMessage response)
			: base(message, innerException)
		{
			_response = response;
		}

		internal HttpResponseMessage Response => _response;
	}
}
