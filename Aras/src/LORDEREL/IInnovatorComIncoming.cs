/*
 * Declares the IDispatch contract for the Innovator object. Most members return IItemComIncoming,
 * so results stay usable through late binding. Documents come back as the concrete
 * FreeThreadedDOMDocumentClass, and getI18NSessionContext returns the concrete I18NSessionContext
 * class. Members marked Obsolete stay callable.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using MSXML2;

namespace Aras.LORDEREL {
	/// <summary>
	/// This interface is introduced only for correct API documentation generation. 
	/// Please use <b>Aras.LORDEREL.Innovator</b> class instead.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid(ComConstants.IInnovatorComIncoming_Guid)]
    public interface IInnovatorComIncoming {
		IItemComIncoming applyAML(string AML);
		IItemComIncoming applyMethod(string methodName, string body);
		IItemComIncoming applySQL(string SQL);
		/// <summary>
		/// Obsolete with false makes managed callers get a compiler warning, not an error, so
		/// existing code keeps building.
		/// </summary>
		[Obsolete("The method will be removed from future releases of LORDEREL. Please use Innovator.ScalcMD5(string) instead", false)]
		string calcMD5(string val);
		[Obsolete("The method will be removed from future releases of LORDEREL. Please use Innovator.newXMLDocument() instead", false)]
		FreeThreadedDOMDocumentClass createXMLDocument();
		[Obsolete("The method will be removed from future releases of LORDEREL. ", false)]
		IItemComIncoming getAssignedActivities(string state, string userID);
		IServerConnectionComIncoming getConnection();
		IItemComIncoming getItemById(string itemTypeName, string id);
		IItemComIncoming getItemByKeyedName(string itemTypeName, string keyedName);
		/// <summary>
		/// Takes the same concrete MSXML document type that ArasXmlDocument wraps, so an
		/// ArasXmlDocument's Dom can be passed here directly.
		/// </summary>
		IItemComIncoming getItemInDom(FreeThreadedDOMDocumentClass dom);
		string getNewID();
		string getNextSequence(string sequenceName);
		[Obsolete("The method will be removed from future release of LORDEREL.", false)]
		string getUserAliases();
		string getUserID();
		[SuppressMessage("Microsoft.Design", "CA1055:UriReturnValuesShouldNotBeStrings")]string getFileUrl(string fileId, UrlType type);
		ArrayList getFileUrls(ArrayList fileIds, UrlType type);
		IItemComIncoming newError(string detail);
		/// <summary>
		/// Both parameters are optional objects, so a COM caller may call newItem with zero, one or
		/// two arguments.
		/// </summary>
		IItemComIncoming newItem([Optional] object itemTypeName, [Optional] object action);
		IItemComIncoming newResult(string text);
		FreeThreadedDOMDocumentClass newXMLDocument();
		string ScalcMD5(string val);
		I18NSessionContext getI18NSessionContext();
	}
}
