using Aras.IOME;

namespace Aras.LORDEREL
{
	public class LorderelFactory
	{
		public static HttpServerConnection CreateHttpServerConnection(string url, string database, string userName, string password)
		{
			return new HttpServerConnection(url, database, userName, password);
		}

		public static HttpServerConnection CreateWinAuthHttpServerConnection(string url, string database)
		{
			return new HttpServerConnection(url, database, null, null);
		}

		public static Innovator CreateInnovator(HttpServerConnection connection)
		{
			return new Innovator(connection);
		}

		/// <summary>
		/// The manager works on every item of the configuration, which the innovator of the
		/// configuration sends to the server.
		/// </summary>
		public CheckoutManager CreateCheckoutManager(Item configuration)
		{
			return new CheckoutManager(configuration);
		}
	}
}
