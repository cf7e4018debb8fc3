/*
 * Declares the IDispatch factory through which COM clients create connections, Innovator objects,
 * checkout managers, item caches, cacheable containers and array lists. Return types mix COM
 * interfaces with concrete classes from Aras.IOME and this namespace.
 */
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Aras.LORDEREL {
	/// <summary>
	/// This interface is introduced only for correct API documentation generation. 
	/// Please use <b>Aras.LORDEREL.LorderelFactory</b> class instead.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[Guid(ComConstants.ILorderelFactoryComIncoming_Guid)]
	public interface ILorderelFactoryComIncoming {
		Aras.IOME.CheckoutManager CreateCheckoutManager(Item configuration);
		/// <summary>
		/// The wrapped object is untyped. ComISConnection calls its members by name through
		/// reflection and throws ConnectionNotInitializedException when it is null.
		/// </summary>
		ComISConnection CreateComISConnection(object serverConnectionImplementation);
		IHttpServerConnectionComIncoming CreateHttpServerConnection(string innovatorServerUrl, string database, string userName, string password);
		IHttpServerConnectionComIncoming CreateRestrictedHttpServerConnection(string innovatorServerUrl);
		IHttpServerConnectionComIncoming CreateWinAuthHttpServerConnection(string innovatorServerUrl, string database);
		/// <summary>
		/// The connection is marshalled as IDispatch, so any late-bound object that exposes the
		/// connection members can be passed in.
		/// </summary>
		IInnovatorComIncoming CreateInnovator([MarshalAs(UnmanagedType.IDispatch)] IServerConnection serverConnection);
		Aras.IOME.ItemCache CreateItemCache();
		Aras.IOME.CacheableContainer CreateCacheableContainer(object value, object dependenciesSource);
		/// <summary>
		/// Lets COM callers build ArrayList arguments, such as the file id lists that getFileUrls
		/// takes.
		/// </summary>
		ArrayList CreateArrayList();
	}
}
