using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using Aras.Utils;

namespace Aras.LORDEREL
{
	/// <summary>
	/// The connection to the PDM server: every request is a SOAP envelope posted with the database
	/// and the user's credentials in its headers. A Windows-authenticated connection sends no user
	/// name; the server takes the account that the request comes from.
	/// </summary>
	public class HttpServerConnection
	{
		internal const string SoapEnvelopeNamespace = "http://schemas.xmlsoap.org/soap/envelope/";

		private readonly Uri _serverUrl;
		private readonly string _database;
		private readonly string _userName;
		private readonly string _passwordHash;
		private readonly HttpClient _httpClient;
		private string _userId;

		internal HttpServerConnection(string url, string database, string userName, string password)
		{
			string serverUrl = url.TrimEnd('/');
			if (!serverUrl.EndsWith(".aspx", StringComparison.OrdinalIgnoreCase))
			{
				serverUrl += "/Server/InnovatorServer.aspx";
			}
			_serverUrl = new Uri(serverUrl);
			_database = database;
			_userName = userName;
			_passwordHash = password == null ? null : CalculateMD5(password);
			_httpClient = new HttpClient(new HttpClientHandler { UseDefaultCredentials = userName == null });
		}

		internal IRequestSender RequestSender { get; } = new HttpRequestSender();

		internal string UserId => _userId;

		public string GetDatabaseName()
		{
			return _database;
		}

		/// <summary>
		/// Returns the server's answer: the user's id and name, or the fault that refused the login.
		/// </summary>
		public Item Login()
		{
			Item result = Item.FromResponse(null, () => CallAction("ValidateUser", string.Empty));
			if (!result.isError())
			{
				_userId = result.GetResultProperty("id");
			}
			return result;
		}

		public void Logout()
		{
			CallAction("Logoff", "<logoff skip_unlock=\"0\" />");
			_userId = null;
			_httpClient.Dispose();
		}

		/// <summary>
		/// The database and the credentials, as headers that the server and the vault check.
		/// </summary>
		internal IList<IClientData> GetAuthenticationHeaders()
		{
			var headers = new List<IClientData> { new HeaderClientData("DATABASE", _database) };
			if (_userName != null)
			{
				headers.Add(new HeaderClientData("AUTHUSER", _userName));
				headers.Add(new HeaderClientData("AUTHPASSWORD", _passwordHash));
			}
			return headers;
		}

		internal static string BuildSoapEnvelope(string action, string body)
		{
			return "<SOAP-ENV:Envelope xmlns:SOAP-ENV=\"" + SoapEnvelopeNamespace + "\"><SOAP-ENV:Body><" + action + ">" + body + "</" + action + "></SOAP-ENV:Body></SOAP-ENV:Envelope>";
		}

		/// <summary>
		/// Posts body under the SOAP action and returns the answer's text.
		/// </summary>
		internal string CallAction(string action, string body)
		{
			HttpResponseMessage response = RequestSender.GetResponse(
				() =>
				{
					var request = new HttpRequestMessage(HttpMethod.Post, _serverUrl)
					{
						Content = new StringContent(BuildSoapEnvelope(action, body), Encoding.UTF8, "text/xml")
					};
					request.Headers.Add("SOAPACTION", action);
					AddHeaders(request);
					return request;
				},
				request => _httpClient.SendAsync(request).GetAwaiter().GetResult());
			return response.Content.ReadAsStringAsync().Result;
		}

		/// <summary>
		/// Uploads the files to the vault in one transaction whose commit applies the request.
		/// </summary>
		internal string UploadFilesAndApply(Uri vaultUrl, Dictionary<string, IFileUploadInfo> files, string request)
		{
			IList<IClientData> clientData = GetAuthenticationHeaders();
			clientData.Add(new HeaderClientData("XMLdata", BuildSoapEnvelope("ApplyItem", request)));
			return new FileUploadHttpClient(vaultUrl, RequestSender).UploadFiles(files, clientData);
		}

		internal void DownloadFile(Uri vaultUrl, string fileId, string targetPath)
		{
			var url = new Uri(vaultUrl.AbsoluteUri + (string.IsNullOrEmpty(vaultUrl.Query) ? "?" : "&") + "dbName=" + Uri.EscapeDataString(_database) + "&fileId=" + Uri.EscapeDataString(fileId));
			HttpResponseMessage response = RequestSender.GetResponse(
				() =>
				{
					var request = new HttpRequestMessage(HttpMethod.Get, url);
					AddHeaders(request);
					return request;
				},
				request => _httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead).GetAwaiter().GetResult());
			using (Stream source = response.Content.ReadAsStreamAsync().Result)
			using (var target = new FileStream(targetPath, FileMode.Create, FileAccess.Write))
			{
				source.CopyTo(target);
			}
		}

		private void AddHeaders(HttpRequestMessage request)
		{
			foreach (HeaderClientData header in GetAuthenticationHeaders())
			{
				request.Headers.Add(header.Name, header.Value);
			}
		}

		private static string CalculateMD5(string text)
		{
			using (MD5 md5 = MD5.Create())
			{
				var hash = new StringBuilder();
				foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text)))
				{
					hash.Append(b.ToString("x2"));
				}
				return hash.ToString();
			}
		}
	}
}
