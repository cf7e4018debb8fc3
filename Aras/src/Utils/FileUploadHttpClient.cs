/*
 * Uploads files to a vault endpoint in chunks over HTTP and sends the SOAP transaction calls
 * around them. The public UploadFiles starts a transaction unless the caller passes one, sends
 * each file as Content-Range chunks with a checksum, then commits or rolls back. Before sending,
 * the authentication scheme for the endpoint's path is looked up in a static table. When the
 * scheme is unknown, a HEAD probe finds it. The scheme then configures an HttpClientHandler that
 * is cached per path and shared by all instances. A 401 resets the scheme and handler and retries
 * once, while other chunk failures are retried after a pause.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.HashFunction;
using System.Data.HashFunction.xxHash;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Caching;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Aras.LORDEREL;
using Aras.Net;

namespace Aras.Utils
{
	/// <summary>
	/// A class for a file uploading
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	internal class FileUploadHttpClient
	{
		//list of (Vault url, authentication scheme)
		static readonly Dictionary<string, AuthenticationSchemes> listOfAuthenticationVaultUrls = new Dictionary<string, AuthenticationSchemes>();
		/// <summary>
		/// Guards every read and write of listOfAuthenticationVaultUrls, which all instances and
		/// threads share.
		/// </summary>
		private static readonly object LockObj = new object();

		// shared cached HttpClientHandler objects
		private static readonly object HttpClientHandlersLockObj = new object();
		/// <summary>
		/// A cached handler is dropped only after ten minutes without being read from the cache.
		/// </summary>
		private static readonly TimeSpan CacheSlidingExpirationPeriod = TimeSpan.FromMinutes(10);
		/// <summary>
		/// Handlers are keyed by the endpoint URI up to its path, so endpoints that differ only in
		/// their query share one handler.
		/// </summary>
		private static readonly System.Runtime.Caching.MemoryCache HttpClientHandlers = new MemoryCache(nameof(FileUploadHttpClient) + "_" + nameof(HttpClientHandlers));
		private readonly Uri _uri;
		private readonly IRequestSender _requestSender;
		/// <summary>
		/// Points at the shared cached handler. It is set lazily on the first public UploadFiles
		/// call and replaced by CreateHttpClientHandler after a 401.
		/// </summary>
		private HttpClientHandler _httpClientHandler;

		/// <summary>
		/// Returns AuthenticationSchemes.None when the path has no entry; callers treat None as
		/// unknown and resolve it with a HEAD probe.
		/// </summary>
		private static AuthenticationSchemes _ReturnAuthenticationScheme(Uri uri)
		{
			var keyForDictionary = GetKeyForDictionaryFromUri(uri);

			var authenticationScheme = AuthenticationSchemes.None;
			lock (LockObj)
				listOfAuthenticationVaultUrls.TryGetValue(keyForDictionary, out authenticationScheme);

			return authenticationScheme;
		}

		/// <summary>
		/// Inserts or overwrites the scheme for the path key. Writing None is how a 401 forces the
		/// next send to probe again.
		/// </summary>
		internal static void _AddVaultUrlToList(Uri uri, AuthenticationSchemes scheme)
		{
			var key = GetKeyForDictionaryFromUri(uri);
			lock (LockObj)
			{
				if (listOfAuthenticationVaultUrls.ContainsKey(key))
				{
					listOfAuthenticationVaultUrls[key] = scheme;
					return;
				}

				listOfAuthenticationVaultUrls.Add(key, scheme);
			}
		}

		/// <summary>
		/// GetLeftPart(UriPartial.Path) keeps the scheme, authority and path and drops the query
		/// and fragment, so the per-file fileId query added in UploadFileChunk creates no new keys.
		/// </summary>
		private static string GetKeyForDictionaryFromUri(Uri uri)
		{
			return uri.GetLeftPart(UriPartial.Path);
		}

		/// <summary>
		/// Number of random characters appended to the dashes in BreakLine.
		/// </summary>
		private const int SessionHashLen = 14;
		private const string Symbols = @"qwertyuiopasdfghjklzxcvbnm1234567890QWERTYUIOPASDFGHJKLZXCVBNM";
		/// <summary>
		/// Milliseconds slept before a failed chunk is sent again.
		/// </summary>
		private const int RetryWaitTime = 1000;
		/// <summary>
		/// 16,777,216 bytes (16 MiB) per chunk; the last chunk of a file holds the remainder.
		/// </summary>
		private const int ChunkSize = 16777216;

		private static string BreakLine
		{
			get
			{
				// Builds 27 dashes followed by SessionHashLen characters drawn from Symbols, 41
				// characters in all, and each read of the property yields a new string.
				// SendRequestWithoutFiles strips the first two dashes to use the result as the
				// multipart boundary.
				var sb = new StringBuilder("---------------------------", ("---------------------------".Length + SessionHashLen));

				for (var i = 0; i < SessionHashLen; i++)
				{
					sb.Append(Symbols[(int)(LinearGenerator.GetUniform() * (Symbols.Length - 1))]);
				}

				return sb.ToString();
			}
		}

		/// <summary>
		/// There are no argument checks here, and the handler is created on the first UploadFiles
		/// call rather than in the constructor.
		/// </summary>
		public FileUploadHttpClient(Uri uri, IRequestSender requestSender)
		{
			_uri = uri;
			_requestSender = requestSender;
		}

		[Obsolete("Obsolete since 12 SP10. The method will be removed from future releases of LORDEREL APIs. Please use UploadFiles(Dictionary<string, IFileUploadInfo>, IList<IClientData>) instead", false)]
		public string UploadFiles(Hashtable fileList, IList<IClientData> clientData)
		{
			// Each Hashtable key is the file id and each value is a disk path. A non-string key or
			// value throws InvalidCastException at the cast.
			var fileUploadInfoList = new Dictionary<string, IFileUploadInfo>();
			foreach (DictionaryEntry entry in fileList)
			{
				var fileUploadInfo = new DiskFileUploadInfo((string)entry.Value);
				fileUploadInfoList.Add((string)entry.Key, fileUploadInfo);
			}

			return UploadFiles(fileUploadInfoList, clientData);
		}

		public string UploadFiles(Dictionary<string, IFileUploadInfo> fileList, IList<IClientData> clientData)
		{
		    if (fileList == null) { throw new ArgumentNullException(nameof(fileList)); }
            // A null clientData becomes a fresh list, because the transaction header may be added
            // to it below. A list supplied by the caller is changed in place, and the header is
            // removed again afterwards.
            if (clientData == null) { clientData = new List<IClientData>(); }
			if (_httpClientHandler == null) { CreateHttpClientHandler(_uri, false); }

			try
			{
				//We use transaction only for file uploading
				//When we are uploading a chunk, TRANSACTIONID doesn't use
				var needTransaction = fileList.Count > 0;
				if (needTransaction)
				{
					// Header names match case-insensitively. SingleOrDefault throws
					// InvalidOperationException if the list holds more than one TRANSACTIONID
					// entry.
					var header = clientData.SingleOrDefault(item => string.Equals(item.Name, "TRANSACTIONID", StringComparison.OrdinalIgnoreCase));
					var beginTransactionManually = header == null;
					try
					{
						//Transaction id for client
						if (beginTransactionManually)
						{
							// BeginTransaction sends its own request through this method with an
							// empty file list. That request takes the no-transaction path below,
							// so it does not start another transaction.
							var transactionId = BeginTransaction(clientData);

							header = new HeaderClientData("TRANSACTIONID", transactionId);
							clientData.Add(header);
						}

						// The upload's own result is replaced below, either by the commit response
						// or by a fixed OK envelope.
						var result = SendRequestAndGetResponseWithValidationOnAuthentication(clientData, fileList, true);

						if (beginTransactionManually)
						{
							result = CommitTransaction(clientData);

							// The commit counts as successful when a Result element follows the
							// SOAP Body opening tag with only whitespace between them. A fault
							// body does not match and triggers a rollback, and the commit response
							// is returned either way.
							var commitOKPattern = new Regex(@"(<SOAP-ENV:Body>)\s*(<Result>)");
							var commitOKMatch = commitOKPattern.Match(result);

							if (!commitOKMatch.Success)
							{
								//Looks like commit transaction failed, so we have to rollback transaction
								RollbackTransaction(clientData);
							}

							// Removing the header restores the caller's list, so a reused list
							// does not carry a stale transaction id into the next call.
							clientData.Remove(header);
						}
						else
						{
							//client wants to upload file without transaction, so don't call Commit Transaction explicitley
							var responseOK =
@"<SOAP-ENV:Envelope xmlns:SOAP-ENV=""http://schemas.xmlsoap.org/soap/envelope/"">
	<SOAP-ENV:Body>
		<Result>OK</Result>
	</SOAP-ENV:Body>
</SOAP-ENV:Envelope>";
							// The caller owns the transaction, so the upload response is not read;
							// OK is reported as long as no exception was raised.
							result = responseOK;
						}

						return result;
					}
					catch (Exception e) when (e is WebException || e is HttpRequestException)
					{
						if (beginTransactionManually)
						{
							// we tried to begin the transaction and failed
							RollbackTransaction(clientData);
							//since we involved in commiting transaction, we are responsible for header too
							clientData.Remove(header);
						}
						else
						{
							//we wasn't involved in upload the start, we just passed transaction header from client
							//don't need to do anything
						}

						// Rethrows after the rollback so the outer handler can turn a WebException
						// into a server error.
						throw;
					}
				}

				// An empty file list, as sent by BeginTransaction, CommitTransaction and
				// RollbackTransaction, goes straight to the no-files request without a
				// transaction.
				return SendRequestAndGetResponseWithValidationOnAuthentication(clientData, fileList, true);
			}
			catch (UploadFileStepFailedException)
			{
				// UploadFileStepFailedException derives from LorderelHttpRequestException. This
				// catch must therefore come first, or GenerateServerError below would wrap it
				// again.
				throw;
			}
			catch (Exception ex)
			{
				var webEx = ex as WebException;
                // WebException (including the one BeginTransaction throws for a response without
                // Result) and LorderelHttpRequestException are converted through FileHelper.
                // Anything else propagates unchanged.
                if (webEx != null) { throw FileHelper.GenerateServerError(webEx); }

			    if (ex is LorderelHttpRequestException lorderelHttpRequestException)
			    {
                    throw FileHelper.GenerateServerError(lorderelHttpRequestException);
			    }

                throw;
			}
		}

		private string BeginTransaction(IList<IClientData> clientData)
		{
			// The expression solves the next problems
			// 1 - Get the Result XML tag from the response
			var resultPattern = new Regex(@"(?<=<Result>).*(?=<\/Result>)");
			// The regex takes the text between the first <Result> and the last </Result> on one
			// line, because '.' is greedy and does not cross newlines. That text is the
			// transaction id.
			var resultResponse = SendTransactionRequest("BeginTransaction", clientData, false);

			var match = resultPattern.Match(resultResponse);
			if (!match.Success)
			{
				// 2 - Get fault error
				var faultPattern = new Regex(@"(<SOAP-ENV:Fault).*(<\/SOAP-ENV:Fault>)");
				var matchFault = faultPattern.Match(resultResponse);

				// Without a Result, the exception message is the SOAP fault element if one is
				// present, and otherwise the whole response.
				throw new WebException(matchFault.Success ? matchFault.Value : resultResponse, WebExceptionStatus.UnknownError);
			}

			return match.Value;
		}

		private string CommitTransaction(IList<IClientData> clientData)
		{
			// Only the commit keeps the XmlData entry; begin and rollback are sent without it.
			return SendTransactionRequest("CommitTransaction", clientData, true);
		}

		private string RollbackTransaction(IList<IClientData> clientData)
		{
			return SendTransactionRequest("RollbackTransaction", clientData, false);
		}

		private string SendTransactionRequest(string action, IList<IClientData> clientData, bool includeXmlData)
		{
			var filesList = new Dictionary<string, IFileUploadInfo>();

			// Works on a filtered copy, so the caller's list keeps its SOAPACTION and XmlData
			// entries. Both names are matched case-insensitively, and the copy gets a SOAPACTION
			// set to the action.
			IList<IClientData> thisClientData = clientData.Where(item =>
				!string.Equals(item.Name, "SOAPACTION", StringComparison.OrdinalIgnoreCase) &&
				(includeXmlData || !string.Equals(item.Name, "XmlData", StringComparison.OrdinalIgnoreCase))).ToList();

			thisClientData.Add(new HeaderClientData("SOAPACTION", action));

			// Going through the public UploadFiles with no files adds no transaction header and
			// wraps errors the same way as uploads do.
			return UploadFiles(filesList, thisClientData);
		}

		private string SendRequestAndGetResponseWithValidationOnAuthentication(IList<IClientData> clientData, Dictionary<string, IFileUploadInfo> files, bool isFirstTime)
		{
			string result = string.Empty;
			// An unknown scheme (None) is resolved by a HEAD probe, which records the scheme
			// before the request is built from it.
			AuthenticationSchemes authenticationSchemes = _ReturnAuthenticationScheme(_uri);
			if (authenticationSchemes == AuthenticationSchemes.None)
			{
				PingUrlForCheckAuthentication(_uri, authenticationSchemes);
			}

			try
			{
				if (files.Count > 0)
				{
					HttpRequestMessage request;
					result = UploadFiles(out request, files, clientData);
				}
				else
				{
					HttpRequestMessage request;
					result = SendRequestWithoutFiles(out request, clientData);
				}
			}
			catch (LorderelHttpRequestException webException)
			{
				var canThrow = true;

				// On a 401, the scheme is reset to None and a new handler is cached, so the retry
				// probes again and starts with a fresh handler. Only one retry is allowed: a
				// second 401 inside the retry throws NotImplementedException.
				// UploadFileStepFailedException also reaches this point, carrying the 401 response
				// of its last chunk error.
				if (webException.Response != null && webException.Response.StatusCode == HttpStatusCode.Unauthorized)
				{
					_AddVaultUrlToList(_uri, AuthenticationSchemes.None);
					CreateHttpClientHandler(_uri, true);

					if (!isFirstTime)
					{
						throw new NotImplementedException("Double authentication is not implemented");
					}
					else
					{
						result = SendRequestAndGetResponseWithValidationOnAuthentication(clientData, files, false);
						canThrow = false;
					}
				}

				if (canThrow)
				{
					// Failures other than a 401, including those with no response, are rethrown
					// unchanged.
					throw;
				}
			}

			return result;
		}

		/// <summary>
		/// Reuses the per-path handler from the shared cache. With forceCacheUpdate, the handler
		/// held on entry counts as stale, so a different cached handler means another thread
		/// already replaced it, and that one is adopted. Example: threads A and B both hold handler
		/// H and get a 401. A caches H2 under the lock; B then sees that H2 differs from H and uses
		/// it instead of building a third. The second lookup inside the lock repeats the check for
		/// threads that waited.
		/// </summary>
		internal virtual void CreateHttpClientHandler(Uri uri, bool forceCacheUpdate)
		{
			var key = GetKeyForDictionaryFromUri(uri);

			// remember the local _httpClientHandler value as of entering the routine;
			// it may not necessarily be null, since it may have been already set by the parallel thread
			var httpClientHandlerAtEntry = forceCacheUpdate ? _httpClientHandler : null;

			// try to fetch the HttpClientHandler from a cache and see if it's not been updated already in the parallel execution thread
			_httpClientHandler = HttpClientHandlers.Get(key) as HttpClientHandler;
			if (_httpClientHandler != null && _httpClientHandler != httpClientHandlerAtEntry)
			{
				return;
			}

			lock (HttpClientHandlersLockObj)
			{
				// try to fetch the HttpClientHandler from a cache and see if it's not been updated already in the parallel execution thread
				_httpClientHandler = HttpClientHandlers.Get(key) as HttpClientHandler;
				if (_httpClientHandler != null && _httpClientHandler != httpClientHandlerAtEntry)
				{
					return;
				}
				// preparing HttpClientHandler object
				_httpClientHandler = ApplicationRequestProvider.Instance.GetWebRequestHandler(uri, CookieContainerProviderFactory.GetPerInstanceCookieContainerProvider());
				// save HttpClientHandler to the cache
				HttpClientHandlers.Set(key, _httpClientHandler, new CacheItemPolicy { SlidingExpiration = CacheSlidingExpirationPeriod });
			}
		}


		/// <summary>
		/// Only an entry named exactly XMLdata (ordinal, case-sensitive) becomes the form body.
		/// Other HeaderClientData entries become HTTP headers, and other IClientData types are
		/// ignored.
		/// </summary>
		internal string SendRequestWithoutFiles(out HttpRequestMessage request, IList<IClientData> clientData)
		{
			HttpRequestMessage requestMessage = null;
			IClientData formData = null;
			var headersData = new List<HeaderClientData>();
			HttpResponseMessage httpResponse;

			foreach (var currentClientData in clientData)
			{
				if (string.Equals(currentClientData.Name, "XMLdata"))
				{
					formData = currentClientData;
				}
				else
				{
					var headerClientData = currentClientData as HeaderClientData;
					if (headerClientData != null)
					{
						headersData.Add(headerClientData);
					}
				}
			}

			// Read once, outside the factory, so every message built for this call uses the same
			// boundary.
			var brline = BreakLine;
			HttpClient httpClient = null;
			try
			{
				// The first lambda builds the request and the second sends it. Both are handed to
				// IRequestSender, which decides when to call them.
				httpResponse = _requestSender.GetResponse(
					() =>
					{
						requestMessage = GetHttpRequestMessageWithAuthParameters(_uri);

						foreach (var header in headersData)
						{
							requestMessage.Headers.Add(header.Name, header.Value);
						}

						HttpContent content;
						// If the XMLdata entry is missing or is not a HeaderClientData, the body
						// is an empty text/plain string.
						if (formData is HeaderClientData formDataClientData)
						{
							var mpContent = new MultipartFormDataContent(brline.Substring(2))
							{
								Headers =
								{
									ContentType = {MediaType = "multipart/form-data"}
								}
							};
							var sc = new StringContent(formDataClientData.Value);
							sc.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data");
							sc.Headers.ContentDisposition.Name = formDataClientData.Name;
							mpContent.Add(sc);
							content = mpContent;
						}
						else
						{
							content = new StringContent(string.Empty, Encoding.UTF8,  "text/plain");
						}
						requestMessage.Content = content;

						return requestMessage;
					},
					(httpRequestMessage) =>
					{
						// Passing false for disposeHandler keeps the shared cached handler usable
						// after this client is disposed. The infinite timeout places no time limit
						// on long requests.
						httpClient = new HttpClient(_httpClientHandler, false)
						{
							Timeout = Timeout.InfiniteTimeSpan
						};
						return httpClient.SendAsync(httpRequestMessage).GetAwaiter().GetResult();
					});
			}
			finally
			{
				// The out request is set even when sending throws, so callers can see what was
				// built.
				request = requestMessage;
				httpClient?.Dispose();
			}

			var result = string.Empty;
			// StreamReader detects the encoding from a byte-order mark and falls back to UTF-8.
			using (var respons = httpResponse.Content.ReadAsStreamAsync().Result)
			using (var streamReader = new StreamReader(respons, true))
			{
				result = streamReader.ReadToEnd();
			}

			return result;
		}

		[System.Serializable]
		private class UploadFileStepFailedException: LorderelHttpRequestException
		{
			private AggregateException _aggregateException;
            /// <summary>
            /// Summarizes a chunk that failed for good. The message, inner exception and response
            /// come from the last recorded error, while all recorded errors are kept in an
            /// AggregateException that ToString appends. The sequence must be non-empty, which
            /// holds because callers add an error before throwing.
            /// </summary>
            public UploadFileStepFailedException(IEnumerable<LorderelHttpRequestException> exceptionsStack) :
                base(
                FileHelper.GenerateServerErrorMessage(exceptionsStack.Last()), 
                exceptionsStack.Last().InnerException, 
                exceptionsStack.Last().Response)
					{
						_aggregateException = new AggregateException(exceptionsStack);
					}

					
							public override string ToString()
								{
									return base.ToString() + Environment.NewLine + _aggregateException?.ToString();
								}
		}

		private string UploadFiles(out HttpRequestMessage httpRequest, Dictionary<string, IFileUploadInfo> files, IList<IClientData> clientData)
		{
			// Files are sent one after another. The returned string is the response body of the
			// last chunk of the last file.
			var result = string.Empty;
			httpRequest = null;

			foreach (var file in files)
			{
				var fileId = file.Key;
				var fileInfo = file.Value;

				// A missing file stops the whole call with IOException before any of its chunks
				// are sent; files handled earlier stay uploaded.
				if (!fileInfo.Exists)
				{
					throw new IOException("File " + fileInfo.FullName + " does not exist");
				}

				long chunkNumber = 1;
				int retryIndex = 0;
				// Errors are collected per file and are not cleared when a chunk succeeds, so the
				// final exception also lists failures from earlier chunks of the same file.
				var whenWasErrors = new List<LorderelHttpRequestException>();
				byte[] chunkBytes = null;
				bool fileUploaded = false;

				try
				{
					HttpResponseMessage respMess = null;

					var fileStream = fileInfo.GetFileStream();
					while (!fileUploaded)
					{
						try
						{
							// Bytes are read only for a fresh chunk; a retry (retryIndex above
							// zero) sends the same buffer again. An empty file leaves chunkBytes
							// null, which UploadFileChunk does not read when the length is zero.
							if (fileInfo.Length > 0 && retryIndex == 0)
							{
								chunkBytes = GetChunkBytes(fileStream, chunkNumber, chunkBytes, fileInfo);
							}

							// UploadFileChunk returns true once the chunk that reaches the end of
							// the file is accepted, which ends the loop.
							fileUploaded = UploadFileChunk(fileId, fileInfo, chunkNumber, chunkBytes, clientData,
								out httpRequest, out respMess);
							using (var respons = respMess.Content.ReadAsStreamAsync().Result)
							using (var streamReader = new StreamReader(respons, true))
							{
								result = streamReader.ReadToEnd();
							}

							chunkNumber++;
							retryIndex = 0;
						}
						catch (LorderelHttpRequestException ex)
						{
							whenWasErrors.Add(ex);

							if (ex.Response != null)
							{
								respMess = ex.Response;

								// A 401 is not retried here; the caller resets authentication and
								// retries the whole upload once.
								if (respMess.StatusCode == HttpStatusCode.Unauthorized)
								{
									throw new UploadFileStepFailedException(whenWasErrors);
								}
							}

							// A chunk's attempt k fails with retryIndex k-1, so the 12th
							// consecutive failure throws, after 11 one-second waits. Exceptions of
							// other types leave the loop at once.
							if (retryIndex > 10)
							{
								throw new UploadFileStepFailedException(whenWasErrors);
							}

							fileUploaded = false;
							retryIndex++;
							Thread.Sleep(RetryWaitTime);
						}
					}
				}
				finally
				{
					// Runs whether the file uploaded or failed, letting the file info dispose of
					// the stream it handed out.
					fileInfo.DisposeFileStreamIfNeeded();
				}
			}

			return result;
		}

		/// <summary>
		/// Reads chunk chunkNumber (1-based) from its absolute offset. It seeks every time, so a
		/// retry or a moved stream position reads the same bytes, and the stream must be seekable.
		/// Example for a 40,000,000-byte file: chunk 3 starts at 33,554,432 and holds 6,445,568
		/// bytes. The buffer is reused while its length matches, so full chunks share one array and
		/// only a shorter last chunk allocates a new one.
		/// </summary>
		internal static byte[] GetChunkBytes(Stream fileStream, long chunkNumber, byte[] buffer, IFileUploadInfo fileInfo)
		{
			 var chunkSize = ChunkSize;
			long position = (chunkNumber > 1) ? (chunkNumber - 1) * ChunkSize : 0;

			if ((fileInfo.Length - position) < ChunkSize)
			{
				// The cast cannot overflow because the remaining length here is below ChunkSize.
				chunkSize = (int)(fileInfo.Length - position);
			}
			
			fileStream.Seek(position, SeekOrigin.Begin);
			if (buffer == null || buffer.Length != chunkSize)
			{
				buffer = new byte[chunkSize];
			}

             FileHelper.ReadExactly(fileStream, buffer, 0, chunkSize);
			return buffer;
		}


		private HttpRequestMessage GetHttpRequestMessageWithAuthParameters(Uri uri)
		{
			AuthenticationSchemes authenticationSchemes = _ReturnAuthenticationScheme(uri);
			// Any scheme other than the four handled ends in NotImplementedException. That
			// includes None after a 401 whose WWW-Authenticate header starts with no known scheme.
			switch (authenticationSchemes)
			{
				case AuthenticationSchemes.NegotiateWithKerberos:
					return CreateKerberosOrNtlmAuthenticatedRequestForFileUpload(true, uri);
				case AuthenticationSchemes.Ntlm:
					return CreateKerberosOrNtlmAuthenticatedRequestForFileUpload(false, uri);
				case AuthenticationSchemes.Anonymous:
					return CreateRequestForFileUpload(uri);
				case AuthenticationSchemes.Basic:
					return CreateBasicAuthenticatedRequestForFileUpload(uri);
				default:
					throw new NotImplementedException("Authentication Schema " + authenticationSchemes.ToString() + " is not supported");
			}
		}

		/// <summary>
		/// Sends a HEAD request without credentials and records the scheme: success means
		/// Anonymous, and a 401 means the scheme read from WWW-Authenticate. Any other failure, or
		/// a WebException without a response, is rethrown.
		/// </summary>
		private static void PingUrlForCheckAuthentication(Uri url, AuthenticationSchemes scheme)
		{
			var provider = CookieContainerProviderFactory.GetPerInstanceCookieContainerProvider();
			var request = (HttpWebRequest)ApplicationRequestProvider.Instance.GetWebRequest(url, provider);
			request.Credentials = null;
			//UnsafeAuthenticatedConnectionSharing is required for NTLM, since it has certain restrictions on sharing a TCP connection among multiple IP address
			//https://msdn.microsoft.com/en-us/library/system.net.httpwebrequest.unsafeauthenticatedconnectionsharing(v=vs.110).aspx#Anchor_3
			request.UnsafeAuthenticatedConnectionSharing = true;
			request.Method = "HEAD";

			try
			{
				using (request.GetResponse() as HttpWebResponse)
				{ }

				// Recorded under request.Address, the address that answered, which after a
				// redirect can differ from url.
				_AddVaultUrlToList(request.Address, AuthenticationSchemes.Anonymous);
				return;
			}
			catch (WebException ex)
			{
				var canThrow = true;
				if (ex.Response != null)
				{
					var httpWebResponse = (HttpWebResponse)ex.Response;
					if (httpWebResponse.StatusCode == HttpStatusCode.Unauthorized)
					{
						scheme = CheckForNotAuthorized(httpWebResponse);
						_AddVaultUrlToList(url, scheme);

						canThrow = false;
					}
				}

				if (canThrow)
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Only the first WWW-Authenticate value is examined, by case-insensitive prefix, so values
		/// NTLM then Negotiate yield Ntlm. No header yields Anonymous, and an unrecognized prefix
		/// yields None.
		/// </summary>
		private static AuthenticationSchemes CheckForNotAuthorized(HttpWebResponse httpWebResponse)
		{
			var wwwAuthenticate = httpWebResponse.Headers.GetValues("WWW-Authenticate");
			if (wwwAuthenticate == null || wwwAuthenticate.Length == 0)
			{
				return AuthenticationSchemes.Anonymous;
			}

			var authScheme = wwwAuthenticate[0];
			if (authScheme.IndexOf("Negotiate", StringComparison.OrdinalIgnoreCase) == 0)
			{
				return AuthenticationSchemes.NegotiateWithKerberos;
			}
			else if (authScheme.IndexOf("NTLM", StringComparison.OrdinalIgnoreCase) == 0)
			{
				return AuthenticationSchemes.Ntlm;
			}
			else if (authScheme.IndexOf("Basic", StringComparison.OrdinalIgnoreCase) == 0)
			{
				return AuthenticationSchemes.Basic;
			}

			return AuthenticationSchemes.None;
		}

		/// <summary>
		/// A plain POST over HTTP/1.1 to uri. The authenticated variants reuse it and differ only
		/// in settings on the shared handler.
		/// </summary>
		private static HttpRequestMessage CreateRequestForFileUpload(Uri uri)
		{
			var request = new HttpRequestMessage
			{
				Method = HttpMethod.Post,
				RequestUri = uri,
				Version = HttpVersion.Version11
			};

			return request;
		}

		private HttpRequestMessage CreateBasicAuthenticatedRequestForFileUpload(Uri uri)
		{
			HttpRequestMessage request = CreateRequestForFileUpload(uri);
			// Sets PreAuthenticate on the shared handler, which affects every instance using the
			// same path-keyed handler.
			if (!_httpClientHandler.PreAuthenticate)
			{
				_httpClientHandler.PreAuthenticate = true;
			}

			return request;
		}

		/// <summary>
		/// The handler is shared, so these settings apply to every instance using it. Once
		/// PreAuthenticate or UseDefaultCredentials is set (NTLM leaves PreAuthenticate false),
		/// nothing is changed again, since the handler refuses changes after its first request.
		/// </summary>
		private HttpRequestMessage CreateKerberosOrNtlmAuthenticatedRequestForFileUpload(bool isKerberos, Uri uri)
		{
			if (!_httpClientHandler.PreAuthenticate && !_httpClientHandler.UseDefaultCredentials)
			{
				_httpClientHandler.PreAuthenticate = isKerberos;
				_httpClientHandler.UseDefaultCredentials = true;
			}
			
			return CreateRequestForFileUpload(uri);
		}

		internal bool UploadFileChunk(string fileId, IFileUploadInfo fileInfo, long chunkNumber, byte[] chunkBytes, IList<IClientData> clientData, 
			out HttpRequestMessage request, out HttpResponseMessage response)
		{
			HttpRequestMessage requestMessage = null;
			bool isEof = false;
			var headersData = new List<HeaderClientData>();

			if (clientData != null)
			{
				foreach (var currentClientData in clientData)
				{
					var headerClientData = currentClientData as HeaderClientData;
					if (headerClientData != null)
					{
						// Names are compared ordinally and case-sensitively here, unlike the
						// case-insensitive filter in SendTransactionRequest.
						if (!string.Equals(headerClientData.Name, "SOAPACTION") && !string.Equals(headerClientData.Name, "XMLdata"))
						{
							// soap & xmldata they are preapared to different way in case it's not a file(soapaction) or it's 
							// first string so only first chunk have 'xmldata' so we don't need to change LIST_OF_MODIFIED_CHUNK
							// for each chunk
							headersData.Add(headerClientData);
						}
					}
				}
			}

			var startBytes = (chunkNumber - 1) * ChunkSize;
			var endBytes = (fileInfo.Length - startBytes >= ChunkSize)
				? startBytes + ChunkSize
				: fileInfo.Length;
			HttpClient httpClient = null;
			try
			{
				response = _requestSender.GetResponse(
					() =>
					{
						// fileId is appended as a query parameter, after ? or & depending on
						// whether the endpoint URI already has a query.
						requestMessage = GetHttpRequestMessageWithAuthParameters(new Uri(_uri.AbsoluteUri + (string.IsNullOrEmpty(_uri.Query) ? "?" : "&") + "fileId=" + fileId));

						foreach (var header in headersData)
						{
							requestMessage.Headers.Add(header.Name, header.Value);
						}

						// Every chunk is sent with SOAPACTION UploadFile, whatever action
						// clientData carries.
						requestMessage.Headers.Add("SOAPACTION", "UploadFile");
					
						HttpContent content;
						if (fileInfo.Length == 0)
						{
							content = new StringContent(string.Empty);
							content.Headers.ContentLength = 0;
							content.Headers.Add("Content-Range", "bytes */0");
							isEof = true;
						}
						else
						{
							content = new ByteArrayContent(chunkBytes, 0, chunkBytes.Length);
							isEof = (endBytes == fileInfo.Length);
							// Content-Range uses an inclusive end, hence endBytes-1. The checksum
							// covers exactly the bytes of this chunk.
							content.Headers.Add("Content-Range", string.Format(CultureInfo.InvariantCulture, "bytes {0}-{1}/{2}", startBytes, endBytes-1, fileInfo.Length));
							SetChecksumHeader(requestMessage, chunkBytes);
						}

						content.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
						content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
						content.Headers.ContentDisposition.FileNameStar = fileInfo.Name;

						requestMessage.Content = content;
						requestMessage.Headers.TransferEncodingChunked = true;

						return requestMessage;
					},
					(httpRequestMessage) =>
					{
						httpClient = new HttpClient(_httpClientHandler, false)
						{
							Timeout = Timeout.InfiniteTimeSpan
						};
						return httpClient.SendAsync(httpRequestMessage).GetAwaiter().GetResult();
					});
			}
			finally
			{
				request = requestMessage;
				httpClient?.Dispose();
			}

			// isEof was set when the factory lambda built the request.
			return isEof;
		}

		/// <summary>
		/// Hashes the chunk with 32-bit xxHash and sends the hash as a decimal string. BitConverter
		/// reads the four hash bytes in the machine's byte order, and the second header names this
		/// format for the server.
		/// </summary>
		private static void SetChecksumHeader(HttpRequestMessage request, byte[] buffer)
		{
			const int XXH32_HASHBITSIZE = 32;
			var settings = new xxHashConfig { HashSizeInBits = XXH32_HASHBITSIZE };
			var xxh32hasher = xxHashFactory.Instance.Create(settings);
			var xxh32hashvalue = xxh32hasher.ComputeHash(buffer);

			// get uint32 value from the byte[] buffer, to make it compatible with pwsh httpRequestmessage
			var xxh32 = BitConverter.ToUInt32(xxh32hashvalue.Hash, 0)
				.ToString(CultureInfo.InvariantCulture);
			request.Headers.Add("Aras-Content-Range-Checksum", xxh32);
			request.Headers.Add("Aras-Content-Range-Checksum-Type", "xxHashAsUInt32AsDecimalString");
		}
	}
}
