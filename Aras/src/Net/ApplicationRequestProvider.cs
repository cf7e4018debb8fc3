using System;
using System.Net;
using System.Net.Http;

namespace Aras.Net
{
	/// <summary>
	/// Makes the HTTP handlers and requests that talk to the vault, with the cookies of a provider.
	/// </summary>
	internal class ApplicationRequestProvider
	{
		internal static ApplicationRequestProvider Instance { get; } = new ApplicationRequestProvider();

		internal HttpClientHandler GetWebRequestHandler(Uri uri, CookieContainerProvider cookieContainerProvider)
		{
			return new HttpClientHandler { CookieContainer = cookieContainerProvider.CookieContainer, UseCookies = true };
		}

		internal WebRequest GetWebRequest(Uri uri, CookieContainerProvider cookieContainerProvider)
		{
			var request = (HttpWebRequest)WebRequest.Create(uri);
			request.CookieContainer = cookieContainerProvider.CookieContainer;
			return request;
		}
	}

	internal class CookieContainerProvider
	{
		internal CookieContainer CookieContainer { get; } = new CookieContainer();
	}

	internal static class CookieContainerProviderFactory
	{
		/// <summary>
		/// Each call gives a provider with cookies of its own.
		/// </summary>
		internal static CookieContainerProvider GetPerInstanceCookieContainerProvider()
		{
			return new CookieContainerProvider();
		}
	}
}
