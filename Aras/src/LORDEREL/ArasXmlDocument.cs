/*
 * Wraps an MSXML2 free-threaded DOM document so other classes can work with it through a small set
 * of load, create, query and serialize members. Each of these forwards to the document's
 * IXMLDOMDocument2 interface. The constructor fixes loading to synchronous mode before any call
 * can reach the document. LoadXml trims its input and OuterXml trims its output. The internal Dom
 * property exposes the raw COM object so callers in this assembly can hand it to late-bound calls,
 * as ComISConnection.CallAction does with its request and response documents.
 */
using System;

using MSXML2;

namespace Aras.LORDEREL {
	/// <summary>
	/// Aras Innovator provides its own wrapper for MSXML2.FreeThreadedDOMDocument
	/// The class is a combintaion of FreeThreadedDOMDocumentClass and its interface
	/// </summary>
	public class ArasXmlDocument {
		#region Public Properties
		internal FreeThreadedDOMDocumentClass Dom { get; set; }
		#endregion

		#region Private Properties
		/// <summary>
		/// Every forwarding member reaches the document through this cast view of Dom, so replacing
		/// Dom through the internal setter redirects all of them at once.
		/// </summary>
		private IXMLDOMDocument2 pIXMLDOMDocument2 {
			get {
				return Dom;
			}
		}
		#endregion Private Properties

		#region Constructor

		/// <summary>
		/// Creates new instance of MSXML2.FreeThreadedDOMDocumentClass
		/// </summary>
		public ArasXmlDocument()
			: this(new FreeThreadedDOMDocumentClass()) {
		}

		/// <summary>
		/// wraps already created instance of MSXML2.FreeThreadedDOMDocumentClass
		/// </summary>
		/// <param name="dom"> already created instance of MSXML2.FreeThreadedDOMDocumentClass</param>
		public ArasXmlDocument(FreeThreadedDOMDocumentClass dom) {
			if(dom == null) {
				throw new ArgumentNullException("dom");
			}
			Dom = dom;
			// With Async off, Load and LoadXml return only after parsing finishes, so their bool
			// result and DocumentElement already reflect the loaded content when the call returns.
			pIXMLDOMDocument2.Async = false;
		}
		#endregion Constructor

		#region Public Methods

		public IXMLDOMNode ImportNode(IXMLDOMNode node, bool deep) {
			if(node == null) {
				throw new ArgumentNullException("node");
			}
			// The clone comes from the source node itself; this document is not touched and the
			// clone is not inserted anywhere, so callers must append it themselves.
			return node.CloneNode(deep);
		}

		public bool LoadXml(string xml) {
			if(xml == null) {
				throw new ArgumentNullException("xml");
			}
			// Trimming removes leading whitespace such as a newline before an XML declaration,
			// which must start at the very first character or parsing fails.
			return pIXMLDOMDocument2.LoadXml(xml.Trim());
		}

		/// <summary>
		/// Unlike LoadXml there is no null check; xmlSource is passed to MSXML unchanged.
		/// </summary>
		public bool Load(object xmlSource) {
			return pIXMLDOMDocument2.Load(xmlSource);
		}

		public IXMLDOMElement CreateElement(string tagName) {
			return pIXMLDOMDocument2.CreateElement(tagName);
		}

		public IXMLDOMNode AppendChild(IXMLDOMNode newChild) {
			return pIXMLDOMDocument2.AppendChild(newChild);
		}

		public IXMLDOMNode CreateNode(DOMNodeType domNodeType, string name, string namespaceURI) {
			return pIXMLDOMDocument2.createNode(domNodeType, name, namespaceURI);
		}

		public IXMLDOMElement DocumentElement {
			get {
				return pIXMLDOMDocument2.DocumentElement;
			}
		}

		public string OuterXml {
			get {
				// Trailing and leading whitespace is stripped, so serialized text such as
				// "<a/>\r\n" comes back as "<a/>".
				return pIXMLDOMDocument2.OuterXml.Trim();
			}
		}

		public bool PreserveWhitespace {
			get { return pIXMLDOMDocument2.PreserveWhitespace; }
			set { pIXMLDOMDocument2.PreserveWhitespace = value; }
		}

		public IXMLDOMNode SelectSingleNode(string queryString) {
			return pIXMLDOMDocument2.SelectSingleNode(queryString);
		}

		public IXMLDOMNodeList SelectNodes(string queryString) {
			return pIXMLDOMDocument2.SelectNodes(queryString);
		}

		/// <summary>
		/// MSXML properties such as SelectionLanguage change how SelectSingleNode and SelectNodes
		/// interpret their query strings, so set them before querying.
		/// </summary>
		public void SetProperty(string name, string value) {
			pIXMLDOMDocument2.setProperty(name, value);
		}
		#endregion Public Methods
	}
}
