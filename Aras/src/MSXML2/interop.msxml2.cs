/*
 * Declares the COM interop view of an MSXML text node, so managed code can call a native DOM
 * object through its dual interface, either by vtable slot or by dispatch ID. Strings come back as
 * BSTRs, variant values as object, and related nodes as further interop interfaces such as
 * IXMLDOMNode, IXMLDOMNodeList and IXMLDOMDocument. Members marked Obsolete with error set cannot
 * be called from C#. That leaves navigation, child editing, cloning, text, XML output and query
 * selection as the usable surface.
 */
namespace MSXML2
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// As a ComImport dual interface, its vtable layout follows the declaration order below. The
    /// IXMLDOMNode members are redeclared here rather than taken from the base, so reordering or
    /// deleting any member, even a blocked one, shifts every later slot.
    /// </summary>
    [Guid("2933BF87-7B36-11D2-B20E-00C04F983E60"), TypeLibType(TypeLibTypeFlags.FDispatchable), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IXMLDOMText : IXMLDOMNode
    {
        /// <summary>
        /// Obsolete with error set to true turns any C# use of this member into a compile error,
        /// while the member still keeps its place in the interface layout.
        /// </summary>
        [DispId(2), Obsolete("", true)]
        string nodeName { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// The value is marshalled as a VARIANT in both directions, so it surfaces as object rather
        /// than as a typed string.
        /// </summary>
        [DispId(3), Obsolete("", true)]
        object nodeValue { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// ComAliasName only records the type-library alias of the enum; it does not change how the
        /// DOMNodeType value is marshalled.
        /// </summary>
        [DispId(4), ComAliasName("MSXML2.DOMNodeType")]
        DOMNodeType NodeType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: ComAliasName("MSXML2.DOMNodeType")] get; }

        [DispId(6)]
        IXMLDOMNode ParentNode { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(7)]
        IXMLDOMNodeList ChildNodes { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(8)]
        IXMLDOMNode FirstChild { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(9), Obsolete("", true)]
        IXMLDOMNode lastChild { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(10), Obsolete("", true)]
        IXMLDOMNode previousSibling { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(11), Obsolete("", true)]
        IXMLDOMNode nextSibling { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Although typed as object, the result is marshalled as a COM interface pointer, not as a
        /// VARIANT.
        /// </summary>
        [DispId(12), Obsolete("", true)]
        object attributes { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// refChild is marshalled as a VARIANT rather than an interface pointer, unlike the node
        /// arguments of the methods that follow.
        /// </summary>
        [DispId(13), Obsolete("", true), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IXMLDOMNode insertBefore([In, MarshalAs(UnmanagedType.Interface)] IXMLDOMNode newChild, [In, MarshalAs(UnmanagedType.Struct)] object refChild);
        /// <summary>
        /// ReplaceChild, RemoveChild and AppendChild take their nodes as COM interface pointers and
        /// return the affected node the same way, wrapped in a new interop reference.
        /// </summary>
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IXMLDOMNode ReplaceChild([In, MarshalAs(UnmanagedType.Interface)] IXMLDOMNode newChild, [In, MarshalAs(UnmanagedType.Interface)] IXMLDOMNode oldChild);
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IXMLDOMNode RemoveChild([In, MarshalAs(UnmanagedType.Interface)] IXMLDOMNode childNode);
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IXMLDOMNode AppendChild([In, MarshalAs(UnmanagedType.Interface)] IXMLDOMNode newChild);
        /// <summary>
        /// This method returns a plain bool with no MarshalAs; on a COM interface that is
        /// marshalled as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11), Obsolete("", true)]
        bool hasChildNodes();
        [DispId(0x12)]
        IXMLDOMDocument OwnerDocument { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// deep is marshalled as VARIANT_BOOL by default; true requests the whole subtree and false
        /// the node alone.
        /// </summary>
        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IXMLDOMNode CloneNode([In] bool deep);
        [DispId(0x15), Obsolete("", true)]
        string nodeTypeString { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// InnerText sits between dispatch IDs 0x15 and 0x16, so slot order follows declaration
        /// order, not DispId value; keep it in place when editing. Its setter takes the text as a
        /// BSTR.
        /// </summary>
        [DispId(0x18)]
        string InnerText { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] [param: MarshalAs(UnmanagedType.BStr), In] set; }

        [DispId(0x16), Obsolete("", true)]
        bool specified { [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [Obsolete("", true), DispId(0x17)]
        IXMLDOMNode definition { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [Obsolete("", true), DispId(0x19)]
        object nodeTypedValue { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// The getter returns a VARIANT but the setter takes a BSTR, so the two directions of
        /// dataType marshal differently.
        /// </summary>
        [Obsolete("", true), DispId(0x1a)]
        object dataType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr), In] set; }

        [DispId(0x1b)]
        string OuterXml { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall), Obsolete("", true)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string transformNode([In, MarshalAs(UnmanagedType.Interface)] IXMLDOMNode stylesheet);
        /// <summary>
        /// The query string goes across as a BSTR. SelectNodes returns a list interface, while
        /// SelectSingleNode below returns a single node interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IXMLDOMNodeList SelectNodes([MarshalAs(UnmanagedType.BStr), In] string queryString);
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IXMLDOMNode SelectSingleNode([In, MarshalAs(UnmanagedType.BStr)] string queryString);
        [DispId(0x1f), Obsolete("", true)]
        bool parsed { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)] get; }

        [Obsolete("", true), DispId(0x20)]
        string namespaceURI { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x21), Obsolete("", true)]
        string prefix { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x22)]
        string LocalName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// outputObject is marshalled as a VARIANT, so it can carry whichever COM object receives
        /// the output. Like the other blocked members, it still occupies its place in the layout.
        /// </summary>
        [DispId(0x23), Obsolete("", true), MethodImpl(MethodImplOptions.InternalCall)]
        void transformNodeToObject([In, MarshalAs(UnmanagedType.Interface)] IXMLDOMNode stylesheet, [MarshalAs(UnmanagedType.Struct), In] object outputObject);
    }
}
