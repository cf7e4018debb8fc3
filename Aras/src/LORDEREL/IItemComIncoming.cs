/*
 * Declares the IDispatch contract COM scripts use on an item. The item's state lives in an MSXML
 * free-threaded document plus a current element (node) or element list (nodeList), and the members
 * read and edit properties, attributes, relationships and error fields against that XML. Methods
 * that produce items return this same interface, so calls can be chained late-bound. Trailing
 * parameters typed as [Optional] object can be left out by COM callers. Obsolete members remain
 * callable and only raise warnings for managed callers.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using MSXML2;

namespace Aras.LORDEREL {
	/// <summary>
	/// This interface is introduced only for correct API documentation generation. 
	/// Please use <b>Aras.LORDEREL.Item</b> class instead.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid(ComConstants.IItemComIncoming_Guid)]
    public interface IItemComIncoming {
		/// <summary>
		/// dom has the concrete FreeThreadedDOMDocumentClass type that ArasXmlDocument wraps, so a
		/// value read here can be passed straight to new ArasXmlDocument(dom).
		/// </summary>
		FreeThreadedDOMDocumentClass dom { get; set; }
		/// <summary>
		/// Both the getter and setter are marshalled explicitly as IDispatch, so late-bound callers
		/// exchange these elements as dispatch pointers and can call their members by name;
		/// nodeList below follows the same rule.
		/// </summary>
		IXMLDOMElement node { [return: MarshalAs(UnmanagedType.IDispatch)]get; [param: In, MarshalAs(UnmanagedType.IDispatch)]set; }
		IXMLDOMNodeList nodeList { [return: MarshalAs(UnmanagedType.IDispatch)]get; [param: In, MarshalAs(UnmanagedType.IDispatch)]set; }
		void addRelationship(IItemComIncoming item);
		void appendItem(IItemComIncoming item);
		[Obsolete("The method will be removed from future releases of LORDEREL APIs. Please use Item.apply() | Item.apply(String) | Item.apply(string, Hashtable) instead", false)]
		IItemComIncoming apply([Optional] object action, [Optional] object argsObject, [Optional] object location);
		string applyStylesheet(string xslStylesheet, string type);
		/// <summary>
		/// vaultServerId is optional, so callers may attach a file by path alone.
		/// </summary>
		void attachPhysicalFile(string filePath, [Optional] object vaultServerId);
		[Obsolete("The method will be removed from future releases of LORDEREL.", false)]
		void cancelWorkflow();
		IItemComIncoming checkout(string dir);
		IItemComIncoming clone(bool cloneRelationships);
		[Obsolete("The method will be removed from future releases of LORDEREL.", false)]
		void closeWorkflow();
		IItemComIncoming createPropertyItem(string propName, string type, string action);
		IItemComIncoming createRelatedItem(string type, string action);
		IItemComIncoming createRelationship(string type, string action);
		bool email(IItemComIncoming emailItem, IItemComIncoming identityItem);
		IItemComIncoming fetchDefaultPropertyValues(bool overwrite_current);
		int fetchLockStatus();
		/// <summary>
		/// selectList and orderBy are optional, so only the relationship type name is required.
		/// </summary>
		IItemComIncoming fetchRelationships(string relationshipTypeName, [Optional] object selectList, [Optional] object orderBy);
		string getAction();
		string getAttribute(string attributeName, [Optional] object defaultValue);
		string getErrorCode();
		string getErrorDetail();
		string getErrorSource();
		string getErrorString();
		[Obsolete("The method will be removed from future releases of LORDEREL. Please use getErrorCode() instead.", false)]
		string getErrorWho();
		[Obsolete("The method will be removed from future releases of LORDEREL.", false)]
		string getFileName();
		string getID();
		IInnovatorComIncoming getInnovator();
		IItemComIncoming getItemByIndex(int index);
		int getItemCount();
		IItemComIncoming getItemsByXPath(string xpath);
		int getLockStatus();
		[Obsolete("The method will be removed from future releases of LORDEREL APIs.", false)]
		IItemComIncoming getLogicalItems();
		string getNewID();
		IItemComIncoming getParentItem();
		/// <summary>
		/// lang appears as the last optional parameter on the property get, set, condition and
		/// remove members, so callers that do not pass it can simply omit it.
		/// </summary>
		string getProperty(string propertyName, [Optional] object defaultValue, [Optional] object lang);
		string getPropertyAttribute(string propertyName, string attributeName, [Optional] object defaultValue, [Optional] object lang);
		string getPropertyCondition(string propertyName, [Optional] object lang);
		IItemComIncoming getPropertyItem(string propertyName);
		IItemComIncoming getRelatedItem();
		string getRelatedItemID();
		[Obsolete("The method will be removed from future releases of LORDEREL. Please use fetchRelationship(...) methods instead.", false)]
		IItemComIncoming getRelationships([Optional] object itemTypeName, [Optional] object selectAttr, [Optional] object orderByAttr);
		string getResult();
		string getType();
		IItemComIncoming instantiateWorkflow(string workflowMapID);
		bool isCollection();
		bool isEmpty();
		bool isError();
		[Obsolete("The method will be removed from future releases of LORDEREL APIs. Please use Item.fetchLockStatus() or Item.getLockStatus() instead", false)]
		int isLocked();
		bool isLogical();
		bool isNew();
		bool isRoot();
		void loadAML(string AML);
		IItemComIncoming lockItem();
		IItemComIncoming newAND();
		[Obsolete("The method will be removed from future releases of LORDEREL. Please use getInnovator() method instead.", false)]
 		IInnovatorComIncoming newInnovator();
		[Obsolete("The method will be removed from future releases of LORDEREL APIs. Please use other overloads of the 'Item.newItem'", false)]
 		IItemComIncoming newItem([Optional] object itemTypeName, [Optional] object action, [Optional] object mode);
		IItemComIncoming newNOT();
		IItemComIncoming newOR();
		/// <summary>
		/// Returns the same concrete document type as Innovator.newXMLDocument, so documents from
		/// either source are interchangeable.
		/// </summary>
		FreeThreadedDOMDocumentClass newXMLDocument();
		IItemComIncoming promote(string state, string comments);
		void removeAttribute(string attributeName);
		void removeItem(IItemComIncoming item);
		void removeLogical(IItemComIncoming logicalItem);
		void removeProperty(string propertyName, [Optional] object lang);
		void removePropertyAttribute(string propertyName, string attributeName, [Optional] object lang);
		void removeRelationship(IItemComIncoming item);
		void setAction(string action);
		void setAttribute(string attributeName, string attributeValue);
		void setErrorCode(string errorCode);
		void setErrorDetail(string detail);
		void setErrorSource(string source);
		void setErrorString(string errorMessage);
		[Obsolete("The method will be removed from future releases of LORDEREL. Please use setErrorCode(code) instead.", false)]
		void setErrorWho(string who);
		[Obsolete("The method will be removed from future releases of LORDEREL. Please use attachPhysicalFile(filePath, vaultServerId) instead.", false)]
		void setFileName(string filePath);
		void setID(string id);
		void setNewID();
		void setProperty(string propertyName, string propertyValue, [Optional] object lang);
		void setPropertyAttribute(string propertyName, string attributeName, string attributeValue, [Optional] object lang);
		void setPropertyCondition(string propertyName, string condition, [Optional] object lang);
		IItemComIncoming setPropertyItem(string propertyName, IItemComIncoming item);
		void setRelatedItem(IItemComIncoming relatedItem);
		void setType(string itemTypeName);
		[Obsolete("The method will be removed from future releases of LORDEREL.", false)]
		void startWorkflow();
		/// <summary>
		/// Declaring ToString here puts it on the COM interface, so late-bound callers can call it
		/// by name.
		/// </summary>
		string ToString();
		IItemComIncoming unlockItem();
		void SetThisMethodImplementation(object thisMethodImplementation);
		/// <summary>
		/// inDom and inArgs are untyped objects and inArgs may be omitted;
		/// SetThisMethodImplementation also takes an untyped object.
		/// </summary>
		object ThisMethod(object inDom, [Optional] object inArgs);
	}
}
