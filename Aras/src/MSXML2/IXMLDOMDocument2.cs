/*
 * Declares the managed view of a native MSXML document object so that .NET code can drive it
 * through COM interop. Every accessor and method is an InternalCall with no managed body, so the
 * runtime forwards each call to the native object. The usable members cover parsing (Load,
 * LoadXml), querying (DocumentElement, SelectNodes, SelectSingleNode) and editing (CreateElement,
 * createNode and the child-node methods). Members marked Obsolete with error set to true are still
 * declared so that they keep their slots, but any C# reference to them fails to compile.
 */
namespace MSXML2
{
using System;
using System.Web;
using System.Web.Services;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Runtime.CompilerServices;

    /// <summary>
    /// ComImport and the Guid make the runtime query the native object for this interface id.
    /// InterfaceIsDual means early-bound calls use vtable slots taken from declaration order, while
    /// late-bound calls use the DispIds. Inserting, removing or reordering any member shifts every
    /// later slot and sends calls to the wrong native method. Renaming a member does not shift
    /// slots.
    /// </summary>
    [TypeLibType(4288), ComImport, Guid("2933BF95-7B36-11D2-B20E-00C04F983E60"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IXMLDOMDocument2 
	{
		/// <summary>
		/// Obsolete with error set to true keeps this getter's slot in the vtable while blocking
		/// every C# use at compile time. The same pattern applies to each lowercase member below.
		/// </summary>
		[DispId(2), Obsolete("", true)]
		string nodeName 
		{
			// UnmanagedType.BStr makes interop convert the native BSTR into a managed string and
			// free the native copy.
			[MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(3), Obsolete("", true)]
		object nodeValue 
		{
			// UnmanagedType.Struct on an object marshals it as a COM VARIANT, so the boxed result
			// can be a primitive, a string or a COM object, and callers must test its runtime
			// type.
			[MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In, MarshalAs(UnmanagedType.Struct)]
			set;
		}

		/// <summary>
		/// ComAliasName only records the type-library alias. The value crosses as the enum's
		/// underlying integer.
		/// </summary>
		[DispId(4), ComAliasName("MSXML2.DOMNodeType")]
		MSXML2.DOMNodeType NodeType 
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: ComAliasName("MSXML2.DOMNodeType")]
			get;
		}

		[DispId(6)]
		MSXML2.IXMLDOMNode ParentNode 
		{
			// Interface marshaling returns a runtime callable wrapper around the native node, and
			// a native null arrives as null.
			[MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(7)]
		MSXML2.IXMLDOMNodeList ChildNodes 
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(8), Obsolete("", true)]
		MSXML2.IXMLDOMNode firstChild 
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(9), Obsolete("", true)]
		MSXML2.IXMLDOMNode lastChild 
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(10), Obsolete("", true)]
		MSXML2.IXMLDOMNode previousSibling 
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(11), Obsolete("", true)]
		MSXML2.IXMLDOMNode nextSibling 
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(12), Obsolete("", true)]
		object attributes 
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall), DispId(13), Obsolete("", true)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MSXML2.IXMLDOMNode insertBefore([In, MarshalAs(UnmanagedType.Interface)] MSXML2.IXMLDOMNode newChild, [In, MarshalAs(UnmanagedType.Struct)] object refChild);

		/// <summary>
		/// Both nodes cross as interface pointers rather than copies, so the native tree is changed
		/// in place.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MSXML2.IXMLDOMNode ReplaceChild([In, MarshalAs(UnmanagedType.Interface)] MSXML2.IXMLDOMNode newChild, [In, MarshalAs(UnmanagedType.Interface)] MSXML2.IXMLDOMNode oldChild);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MSXML2.IXMLDOMNode RemoveChild([In, MarshalAs(UnmanagedType.Interface)] MSXML2.IXMLDOMNode childNode);

		/// <summary>
		/// The returned wrapper refers to the node as it now sits in the tree.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MSXML2.IXMLDOMNode AppendChild([In, MarshalAs(UnmanagedType.Interface)] MSXML2.IXMLDOMNode newChild);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(17), Obsolete("", true)]
		bool hasChildNodes();

		/// <summary>
		/// The result is typed as IXMLDOMDocument, not this interface. Reaching the members
		/// declared here from it needs a cast, which makes the runtime call QueryInterface on the
		/// native object.
		/// </summary>
		[DispId(18)]
		MSXML2.IXMLDOMDocument OwnerDocument
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(18)] [return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// With deep true the whole subtree is copied; with false only the node itself is copied.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MSXML2.IXMLDOMNode CloneNode([In] bool deep);

		[DispId(21), Obsolete("", true)]
		string nodeTypeString 
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(21)] [return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// The getter and setter both cross as BSTR, so the text is copied in each direction.
		/// </summary>
		[DispId(24)]
		string InnerText 
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(24)] [return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(24)] [param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(22), Obsolete("", true)]
		bool specified 
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
			get;
		}

		[DispId(23), Obsolete("", true)]
		MSXML2.IXMLDOMNode definition 
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(23)] [return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(25), Obsolete("", true)]
		object nodeTypedValue 
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(25)] [return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(25)] [param: In, MarshalAs(UnmanagedType.Struct)]
			set;
		}

		/// <summary>
		/// The getter yields a VARIANT while the setter sends a BSTR, so the two directions are
		/// marshaled differently.
		/// </summary>
		[DispId(26), Obsolete("", true)]
		object dataType 
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(26)] [return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(26)] [param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Read-only: it returns the serialized markup of the whole document as a new managed
		/// string on each call.
		/// </summary>
		[DispId(27)]
		string OuterXml 
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(27)] [return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall), DispId(28), Obsolete("", true)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string transformNode([In, MarshalAs(UnmanagedType.Interface)] MSXML2.IXMLDOMNode stylesheet);

		/// <summary>
		/// The managed side does not look at queryString; it is handed to the native object as a
		/// BSTR. A bad query surfaces as an exception thrown from the call, not as an empty list.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(29)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MSXML2.IXMLDOMNodeList SelectNodes([In, MarshalAs(UnmanagedType.BStr)] string queryString);

		/// <summary>
		/// Returns a single node wrapper, or null when the native side finds no match.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MSXML2.IXMLDOMNode SelectSingleNode([In, MarshalAs(UnmanagedType.BStr)] string queryString);

		[DispId(31), Obsolete("", true)]
		bool parsed 
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(31)]
			get;
		}

		[DispId(32), Obsolete("", true)]
		string namespaceURI 
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(32)] [return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(33), Obsolete("", true)]
		string prefix 
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(33)] [return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(34)]
		string LocalName 
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(34)] [return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall), DispId(35), Obsolete("", true)]
		void transformNodeToObject([In, MarshalAs(UnmanagedType.Interface)] MSXML2.IXMLDOMNode stylesheet, [In, MarshalAs(UnmanagedType.Struct)] object outputObject);

		[DispId(38), Obsolete("", true)]
		object doctype 
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(38)] [return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(39), Obsolete("", true)]
		object implementation 
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(39)] [return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// This has a setter as well as a getter, so the root element can be replaced by assigning
		/// a node created through this document.
		/// </summary>
		[DispId(40)]
		MSXML2.IXMLDOMElement DocumentElement 
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(40)] [return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(40)] [param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}

		/// <summary>
		/// The new element belongs to this document but is not in the tree until it is passed to
		/// AppendChild or a similar method.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(41)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MSXML2.IXMLDOMElement CreateElement([In, MarshalAs(UnmanagedType.BStr)] string tagName);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(42), Obsolete("", true)]
		[return: MarshalAs(UnmanagedType.Interface)]
		object createDocumentFragment();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(43), Obsolete("", true)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MSXML2.IXMLDOMText createTextNode([In, MarshalAs(UnmanagedType.BStr)] string data);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(44), Obsolete("", true)]
		[return: MarshalAs(UnmanagedType.Interface)]
		object createComment([In, MarshalAs(UnmanagedType.BStr)] string data);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(45), Obsolete("", true)]
		[return: MarshalAs(UnmanagedType.Interface)]
		object createCDATASection([In, MarshalAs(UnmanagedType.BStr)] string data);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(46), Obsolete("", true)]
		[return: MarshalAs(UnmanagedType.Interface)]
		object createProcessingInstruction([In, MarshalAs(UnmanagedType.BStr)] string target, [In, MarshalAs(UnmanagedType.BStr)] string data);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(47), Obsolete("", true)]
		[return: MarshalAs(UnmanagedType.Interface)]
		object createAttribute([In, MarshalAs(UnmanagedType.BStr)] string name);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(49), Obsolete("", true)]
		[return: MarshalAs(UnmanagedType.Interface)]
		object createEntityReference([In, MarshalAs(UnmanagedType.BStr)] string name);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(50), Obsolete("", true)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MSXML2.IXMLDOMNodeList getElementsByTagName([In, MarshalAs(UnmanagedType.BStr)] string tagName);

		/// <summary>
		/// type is sent as a VARIANT, so whatever boxed value the caller passes reaches the native
		/// method with its kind intact; name and namespaceURI cross as BSTRs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(54)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MSXML2.IXMLDOMNode createNode([In, MarshalAs(UnmanagedType.Struct)] object type, [In, MarshalAs(UnmanagedType.BStr)] string name, [In, MarshalAs(UnmanagedType.BStr)] string namespaceURI);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(56), Obsolete("", true)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MSXML2.IXMLDOMNode nodeFromID([In, MarshalAs(UnmanagedType.BStr)] string idString);

		/// <summary>
		/// xmlSource is marshaled as a VARIANT, so the native side decides how to read it. Failure
		/// is reported through the bool result.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(58)]
		bool Load([In, MarshalAs(UnmanagedType.Struct)] object xmlSource);

		[DispId(-525), Obsolete("", true)]
		int readyState 
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(-525)]
			get;
		}

		[DispId(59), Obsolete("", true)]
		object parseError 
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(59)] [return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(60), Obsolete("", true)]
		string url 
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(60)] [return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// In the native object this setting governs whether Load finishes before returning.
		/// </summary>
		[DispId(61)]
		bool Async 
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(61)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(61)] [param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall), DispId(62), Obsolete("", true)]
		void abort();

		/// <summary>
		/// Parses bstrXML in memory and returns false on failure. parseError is obsolete here, so
		/// this interface cannot reach the failure details.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(63)]
		bool LoadXml([In, MarshalAs(UnmanagedType.BStr)] string bstrXML);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(64), Obsolete("", true)]
		void save([In, MarshalAs(UnmanagedType.Struct)] object destination);

		[DispId(65), Obsolete("", true)]
		bool validateOnParse 
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(65)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(65)] [param: In]
			set;
		}

		[DispId(66), Obsolete("", true)]
		bool resolveExternals 
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(66)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(66)] [param: In]
			set;
		}

		/// <summary>
		/// Read and written through its own slot, this affects how whitespace-only text is kept
		/// during parsing.
		/// </summary>
		[DispId(67)]
		bool PreserveWhitespace 
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(67)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(67)] [param: In]
			set;
		}

		/// <summary>
		/// Only a setter is declared, so the property occupies one slot and has no getter.
		/// </summary>
		[DispId(68), Obsolete("", true)]
		object onreadystatechange 
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(68)] [param: In, MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(69), Obsolete("", true)]
		object ondataavailable 
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(69)] [param: In, MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(70), Obsolete("", true)]
		object ontransformnode 
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(70)] [param: In, MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(201), Obsolete("", true)]
		object namespaces 
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(201)] [return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(202), Obsolete("", true)]
		object schemas 
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(202)] [return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(202)] [param: In, MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall), DispId(203), Obsolete("", true)] [return: MarshalAs(UnmanagedType.Interface)]
		object validate();

		/// <summary>
		/// The value crosses as a VARIANT, so strings, booleans and numbers can all be passed.
		/// getProperty is obsolete, so values set here cannot be read back through this interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(204)]
		void setProperty([In, MarshalAs(UnmanagedType.BStr)] string name, [In, MarshalAs(UnmanagedType.Struct)] object value);

		/// <summary>
		/// Kept only to hold its slot after setProperty; removing it would shift nothing after it,
		/// but moving it would.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(205), Obsolete("", true)] [return: MarshalAs(UnmanagedType.Struct)]
		object getProperty([In, MarshalAs(UnmanagedType.BStr)] string name);
	}
}
