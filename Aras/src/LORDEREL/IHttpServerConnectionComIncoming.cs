/*
 * Declares the late-bound IDispatch contract that COM clients see for an HTTP server connection,
 * which the factory's Create...HttpServerConnection methods return. Clients resolve members by
 * name at run time, so renaming, removing or re-signing a member breaks any script that calls it.
 */
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using MSXML2;

namespace Aras.LORDEREL {
	/// <summary>
	/// This interface is introduced only for correct API documentation generation. 
	/// Please use <b>Aras.LORDEREL.HttpServerConnection</b> class instead.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid(ComConstants.IHttpServerConnectionComIncoming_Guid)]
    public interface IHttpServerConnectionComIncoming {
		/// <summary>
		/// Arguments arrive in the same order ComISConnection uses for its reflective call: action
		/// name, request document, then response document.
		/// </summary>
		void CallAction(string actionName, [MarshalAs(UnmanagedType.Interface)] FreeThreadedDOMDocumentClass inDOM, [MarshalAs(UnmanagedType.Interface)] FreeThreadedDOMDocumentClass outDOM);
		string getUserID();
		string GetDatabaseName();
		string[] GetDatabases();
		[SuppressMessage("Microsoft.Design", "CA1055:UriReturnValuesShouldNotBeStrings")]string getFileUrl(string fileId, UrlType type);
		ArrayList getFileUrls(ArrayList fileIds, UrlType type);
		string GetLicenseInfo(string issuer, string addon_name);
		IItemComIncoming Login();
		/// <summary>
		/// The [Optional] object parameter lets COM callers call Logout with no argument at all.
		/// </summary>
		void Logout([Optional] object unlockOnLogout);
		int Timeout { get; set; }
		int ReadWriteTimeout { get; set; }
	}
}
