/*
 * Declares a managed wrapper for a COM XML document object. Constructing it makes the runtime
 * create the COM object registered under the class GUID, and every member is an extern stub whose
 * call the runtime forwards to that object. Callers reach members only through IXMLDOMDocument2:
 * each member is an explicit interface implementation, and ClassInterface(None) gives the class no
 * interface of its own. Options that govern parsing, such as Async, PreserveWhitespace and
 * setProperty, are set before Load or LoadXml fills the tree. The tree is then read through
 * DocumentElement, SelectNodes and SelectSingleNode, or edited with CreateElement and the child
 * methods. Strings travel as BSTRs, object values as VARIANTs and nodes as COM interface pointers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MSXML2 {

    /// <summary>
    /// Free-threaded XML DOM document coclass, exposed through IXMLDOMDocument2
    /// </summary>

    [ComImport]
    [Guid("88D969C1-F192-11D4-A65F-0040963251E5")]
    [ComSourceInterfaces("MSXML2.XMLDOMDocumentEvents")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class FreeThreadedDOMDocumentClass : IXMLDOMDocument2 {

        /// <summary>
        /// Each member explicitly implements the IXMLDOMDocument2 member of the same name, and its
        /// DispId repeats the dispatch id used when the member is reached by late binding. Obsolete
        /// with its error argument set to true marks the member as one whose use is meant to be a
        /// compile-time error.
        /// </summary>
        [DispId(2), Obsolete("", true)]
        extern string IXMLDOMDocument2.nodeName {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// The value goes in and out as a VARIANT, so any boxed value the COM side accepts can be
        /// passed. For a document node the DOM defines the value as null.
        /// </summary>
        [DispId(3), Obsolete("", true)]
        extern object IXMLDOMDocument2.nodeValue {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// ComAliasName ties the returned enum to the type library's DOMNodeType, so the integer
        /// the COM side returns is read as that enum.
        /// </summary>
        [ComAliasName("MSXML2.DOMNodeType"), DispId(4)]
        extern DOMNodeType IXMLDOMDocument2.NodeType {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            [return: ComAliasName("MSXML2.DOMNodeType")]
            get;
        }

        /// <summary>
        /// The DOM gives a document node no parent, so a null interface pointer is expected here
        /// and arrives as null.
        /// </summary>
        [DispId(6)]
        extern IXMLDOMNode IXMLDOMDocument2.ParentNode {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The returned list is live: it lists the document's top-level children, the root element
        /// and any prolog nodes, and it reflects later AppendChild, ReplaceChild or RemoveChild
        /// calls without being fetched again.
        /// </summary>
        [DispId(7)]
        extern IXMLDOMNodeList IXMLDOMDocument2.ChildNodes {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The next four sibling and child accessors return null pointers as null when the node is
        /// absent, for example on an empty document.
        /// </summary>
        [DispId(8), Obsolete("", true)]
        extern IXMLDOMNode IXMLDOMDocument2.firstChild {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(9), Obsolete("", true)]
        extern IXMLDOMNode IXMLDOMDocument2.lastChild {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(10), Obsolete("", true)]
        extern IXMLDOMNode IXMLDOMDocument2.previousSibling {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(11), Obsolete("", true)]
        extern IXMLDOMNode IXMLDOMDocument2.nextSibling {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(12), Obsolete("", true)]
        extern object IXMLDOMDocument2.attributes {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// refChild is passed as a VARIANT, so it can carry either a node or an empty value rather
        /// than only an interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13), Obsolete("", true)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern IXMLDOMNode IXMLDOMDocument2.insertBefore([In, MarshalAs(UnmanagedType.Interface)] IXMLDOMNode newChild, [In, MarshalAs(UnmanagedType.Struct)] object refChild);

        /// <summary>
        /// oldChild must already be a direct child of the document. The removed node is returned,
        /// and a failing COM call surfaces as an exception rather than a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern IXMLDOMNode IXMLDOMDocument2.ReplaceChild([In, MarshalAs(UnmanagedType.Interface)] IXMLDOMNode newChild, [In, MarshalAs(UnmanagedType.Interface)] IXMLDOMNode oldChild);

        /// <summary>
        /// The detached node is returned and still belongs to this document, so it can be attached
        /// again with AppendChild.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern IXMLDOMNode IXMLDOMDocument2.RemoveChild([In, MarshalAs(UnmanagedType.Interface)] IXMLDOMNode childNode);

        /// <summary>
        /// Returns newChild. A node that is already in the tree is moved rather than copied, and a
        /// document accepts only one element child, so appending a second root element makes the
        /// call fail with an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern IXMLDOMNode IXMLDOMDocument2.AppendChild([In, MarshalAs(UnmanagedType.Interface)] IXMLDOMNode newChild);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(17), Obsolete("", true)]
        extern bool IXMLDOMDocument2.hasChildNodes();

        /// <summary>
        /// For the document node itself the DOM defines the owner as null.
        /// </summary>
        [DispId(18)]
        extern IXMLDOMDocument IXMLDOMDocument2.OwnerDocument {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(18)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// With deep set to true the copy includes the whole subtree; with false, only the node
        /// itself is copied. The result is not attached to any parent.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern IXMLDOMNode IXMLDOMDocument2.CloneNode([In] bool deep);

        [DispId(21), Obsolete("", true)]
        extern string IXMLDOMDocument2.nodeTypeString {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Reading concatenates the text of all descendant text nodes, so markup is stripped from
        /// the result.
        /// </summary>
        [DispId(24)]
        extern string IXMLDOMDocument2.InnerText {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(24)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(24)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(22), Obsolete("", true)]
        extern bool IXMLDOMDocument2.specified {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
            get;
        }

        [DispId(23), Obsolete("", true)]
        extern IXMLDOMNode IXMLDOMDocument2.definition {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(23)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(25), Obsolete("", true)]
        extern object IXMLDOMDocument2.nodeTypedValue {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// The getter and setter marshal differently: the value read back is a VARIANT, while the
        /// value written must be a string and is sent as a BSTR.
        /// </summary>
        [DispId(26), Obsolete("", true)]
        extern object IXMLDOMDocument2.dataType {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(26)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(26)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Serializes the current tree, including any XML declaration, into one string, so it
        /// reflects every edit made up to the moment it is read.
        /// </summary>
        [DispId(27)]
        extern string IXMLDOMDocument2.OuterXml {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(27)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// The stylesheet is itself a DOM node, and the transformation result comes back as a
        /// single BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(28), Obsolete("", true)]
        [return: MarshalAs(UnmanagedType.BStr)]
        extern string IXMLDOMDocument2.transformNode([In, MarshalAs(UnmanagedType.Interface)] IXMLDOMNode stylesheet);

        /// <summary>
        /// Evaluates queryString against the document and returns every match as a list. The list
        /// is empty rather than null when nothing matches, and the query language in force depends
        /// on properties set through setProperty.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(29)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern IXMLDOMNodeList IXMLDOMDocument2.SelectNodes([In, MarshalAs(UnmanagedType.BStr)] string queryString);

        /// <summary>
        /// Returns only the first match in document order, or null when none matches, so callers
        /// must check for null before using the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern IXMLDOMNode IXMLDOMDocument2.SelectSingleNode([In, MarshalAs(UnmanagedType.BStr)] string queryString);

        [DispId(31), Obsolete("", true)]
        extern bool IXMLDOMDocument2.parsed {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(31)]
            get;
        }

        [DispId(32), Obsolete("", true)]
        extern string IXMLDOMDocument2.namespaceURI {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(32)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(33), Obsolete("", true)]
        extern string IXMLDOMDocument2.prefix {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(33)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(34)]
        extern string IXMLDOMDocument2.LocalName {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(34)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Unlike transformNode, the output goes to outputObject, passed as a VARIANT, instead of
        /// being returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(35), Obsolete("", true)]
        extern void IXMLDOMDocument2.transformNodeToObject([In, MarshalAs(UnmanagedType.Interface)] IXMLDOMNode stylesheet, [In, MarshalAs(UnmanagedType.Struct)] object outputObject);

        [DispId(38), Obsolete("", true)]
        extern object IXMLDOMDocument2.doctype {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(38)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(39), Obsolete("", true)]
        extern object IXMLDOMDocument2.implementation {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(39)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Reading gives the root element, or null while nothing has been loaded or appended.
        /// Setting it installs the given element as the root in place of any existing one.
        /// </summary>
        [DispId(40)]
        extern IXMLDOMElement IXMLDOMDocument2.DocumentElement {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(40)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(40)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// The new element belongs to this document but is not attached. It appears in the tree
        /// only after AppendChild, ReplaceChild or an insert, and a tag name that is not a valid
        /// XML name makes the COM call fail with an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(41)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern IXMLDOMElement IXMLDOMDocument2.CreateElement([In, MarshalAs(UnmanagedType.BStr)] string tagName);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(42), Obsolete("", true)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern object IXMLDOMDocument2.createDocumentFragment();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(43), Obsolete("", true)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern IXMLDOMText IXMLDOMDocument2.createTextNode([In, MarshalAs(UnmanagedType.BStr)] string data);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(44), Obsolete("", true)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern object IXMLDOMDocument2.createComment([In, MarshalAs(UnmanagedType.BStr)] string data);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(45), Obsolete("", true)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern object IXMLDOMDocument2.createCDATASection([In, MarshalAs(UnmanagedType.BStr)] string data);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(46), Obsolete("", true)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern object IXMLDOMDocument2.createProcessingInstruction([In, MarshalAs(UnmanagedType.BStr)] string target, [In, MarshalAs(UnmanagedType.BStr)] string data);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(47), Obsolete("", true)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern object IXMLDOMDocument2.createAttribute([In, MarshalAs(UnmanagedType.BStr)] string name);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(49), Obsolete("", true)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern object IXMLDOMDocument2.createEntityReference([In, MarshalAs(UnmanagedType.BStr)] string name);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(50), Obsolete("", true)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern IXMLDOMNodeList IXMLDOMDocument2.getElementsByTagName([In, MarshalAs(UnmanagedType.BStr)] string tagName);

        /// <summary>
        /// type is a VARIANT, so the node kind can be given as a number or as a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(54), Obsolete("", true)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern IXMLDOMNode IXMLDOMDocument2.createNode([In, MarshalAs(UnmanagedType.Struct)] object type, [In, MarshalAs(UnmanagedType.BStr)] string name, [In, MarshalAs(UnmanagedType.BStr)] string namespaceURI);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(56), Obsolete("", true)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern IXMLDOMNode IXMLDOMDocument2.nodeFromID([In, MarshalAs(UnmanagedType.BStr)] string idString);

        /// <summary>
        /// xmlSource is a VARIANT, so a path or URL string is accepted among other sources. A parse
        /// failure gives false rather than an exception, and with Async true the call can return
        /// before the tree is complete.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(58)]
        extern bool IXMLDOMDocument2.Load([In, MarshalAs(UnmanagedType.Struct)] object xmlSource);

        /// <summary>
        /// -525 is the standard COM dispatch id for ready state, not one of the numbered document
        /// ids.
        /// </summary>
        [DispId(-525), Obsolete("", true)]
        extern int IXMLDOMDocument2.readyState {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(-525)]
            get;
        }

        [DispId(59), Obsolete("", true)]
        extern object IXMLDOMDocument2.parseError {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(59)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(60), Obsolete("", true)]
        extern string IXMLDOMDocument2.url {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(60)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Must be set before Load. When it is true, loading can continue after Load returns, so
        /// code that reads DocumentElement right after Load has to leave it false.
        /// </summary>
        [DispId(61)]
        extern bool IXMLDOMDocument2.Async {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(61)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(61)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(62), Obsolete("", true)]
        extern void IXMLDOMDocument2.abort();

        /// <summary>
        /// Parses the string as a whole document, replacing the current content, and finishes
        /// before returning. Malformed input gives false instead of throwing, so the result must be
        /// checked before DocumentElement is trusted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(63)]
        extern bool IXMLDOMDocument2.LoadXml([In, MarshalAs(UnmanagedType.BStr)] string bstrXML);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(64), Obsolete("", true)]
        extern void IXMLDOMDocument2.save([In, MarshalAs(UnmanagedType.Struct)] object destination);

        [DispId(65), Obsolete("", true)]
        extern bool IXMLDOMDocument2.validateOnParse {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(65)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(65)]
            [param: In]
            set;
        }

        [DispId(66), Obsolete("", true)]
        extern bool IXMLDOMDocument2.resolveExternals {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(66)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(66)]
            [param: In]
            set;
        }

        /// <summary>
        /// Takes effect while parsing, so it has to be set before Load or LoadXml. When it is
        /// false, whitespace-only text between elements is dropped, which changes ChildNodes counts
        /// and the OuterXml text.
        /// </summary>
        [DispId(67)]
        extern bool IXMLDOMDocument2.PreserveWhitespace {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(67)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(67)]
            [param: In]
            set;
        }

        /// <summary>
        /// This handler and the next two are set-only: each is passed as a VARIANT, and there is no
        /// getter to read back the current one.
        /// </summary>
        [DispId(68), Obsolete("", true)]
        extern object IXMLDOMDocument2.onreadystatechange {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(68)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(69), Obsolete("", true)]
        extern object IXMLDOMDocument2.ondataavailable {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(69)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(70), Obsolete("", true)]
        extern object IXMLDOMDocument2.ontransformnode {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(70)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(201), Obsolete("", true)]
        extern object IXMLDOMDocument2.namespaces {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(201)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Both directions use a VARIANT, so the value read back can be empty when nothing has been
        /// assigned.
        /// </summary>
        [DispId(202), Obsolete("", true)]
        extern object IXMLDOMDocument2.schemas {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(202)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(202)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(203), Obsolete("", true)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern object IXMLDOMDocument2.validate();

        /// <summary>
        /// Sets a named option, with the value passed as a VARIANT. An unknown name or an
        /// unsuitable value makes the COM call fail with an exception, and options that affect
        /// SelectNodes or SelectSingleNode must be set before those calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(204)]
        extern void IXMLDOMDocument2.setProperty([In, MarshalAs(UnmanagedType.BStr)] string name, [In, MarshalAs(UnmanagedType.Struct)] object value);

        /// <summary>
        /// Reads back an option by name as a VARIANT. Unknown names fail on the COM side in the
        /// same way as in setProperty.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(205), Obsolete("", true)]
        [return: MarshalAs(UnmanagedType.Struct)]
        extern object IXMLDOMDocument2.getProperty([In, MarshalAs(UnmanagedType.BStr)] string name);
    }

}
