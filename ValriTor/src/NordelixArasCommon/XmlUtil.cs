using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

using System.Xml.XPath;

using ValriTor;

namespace NordelixArasCommon
{
	internal class XmlUtil
	{
		private TempFileWriter _DebugWriter;
		
		public void SetDebugWriter(ref TempFileWriter DebugWriter)
		{
			_DebugWriter = DebugWriter;
		}
		public void SetDebugWriter(TempFileWriter DebugWriter)
		{
			_DebugWriter = DebugWriter;
		}
		/// <summary>
		/// Returns null for a null node; if the node has "v" children, their texts are joined with
		/// newlines, otherwise its own inner text is returned.
		/// </summary>
		public string GetNodeValue(XmlNode node)
		{
			string val = null;
			if(node == null)
				return val;
			XmlNodeList nodes = node.SelectNodes("v");

			if(nodes == null || nodes.Count == 0)
				val = getNodeInnerValue(node);
			else
			{
				foreach(XmlNode n in nodes)
				{
					// The separator goes only between values: val is null until the first child
					// text is added.
					if(val != null)
						val += Environment.NewLine;
					val += getNodeInnerValue(n);
				}
			}
			return val;
		}
		protected string getNodeInnerValue(XmlNode node)
		{
			return node.InnerText;
		}
		public string GetFirstXmlNodeValue(string XmlString, string NodeName)
		{
			List<string> _NodeNames = new List<string>{NodeName};
      return GetFirstXmlNodeValue(XmlString, _NodeNames);
		}
		public string GetFirstXmlNodeValue(string XmlString, List<string> NodeNames)
		{
			List<string> _NodeValues = GetXmlNodeValues(XmlString, NodeNames);	
			if(_NodeValues.Count == 0)
				return null;

			return _NodeValues[0];
		}
		public List<string> GetXmlNodeValues(string XmlString, string NodeName)
		{
			List<string> _NodeNames = new List<string>{NodeName};
			return GetXmlNodeValues(XmlString, _NodeNames);
		}
		public List<string> GetXmlNodeValues(string XmlString, List<string> NodeNames)
		{
			// A null resolver keeps the parser from loading external entities or DTDs while
			// parsing the string.
			XmlDocument _XmlDoc = new XmlDocument();
			_XmlDoc.XmlResolver = null;
			// Malformed XML throws here; an empty result list means only that the parsed document
			// has no match.
			_XmlDoc.InnerXml = XmlString;
			
			XmlElement _DocChild = _XmlDoc.DocumentElement;
			return GetXmlNodeValues(_DocChild, NodeNames);
		}
		public string GetFirstXmlNodeValue(XmlElement ParentXmlElement, string NodeName)
		{
			List<string> _NodeNames = new List<string>{NodeName};
      return GetFirstXmlNodeValue(ParentXmlElement, _NodeNames);
		}
		public string GetFirstXmlNodeValue(XmlElement ParentXmlElement, List<string> NodeNames, string AttrName, string ExpectedAttrValue)
		{
			List<string> _NodeValues = GetXmlNodeValues(ParentXmlElement, NodeNames, AttrName, ExpectedAttrValue);	
			if (_NodeValues.Count == 0)
				return null;

			return _NodeValues[0];
		}
		public string GetFirstXmlNodeValue(XmlElement ParentXmlElement, List<string> NodeNames)
		{
			List<string> _NodeValues = GetXmlNodeValues(ParentXmlElement, NodeNames);	
			if(_NodeValues.Count == 0)
				return null;

			return _NodeValues[0];
		}
		public List<string> GetXmlNodeValues(XmlElement ParentXmlElement, string NodeName)
		{
			List<string> _NodeNames = new List<string>{NodeName};
			return GetXmlNodeValues(ParentXmlElement, _NodeNames);
		}
    /// <summary>
    /// Locate xml node in nested xml structure and return node values.
    /// </summary>
    /// <param name="ParentXmlElement">Reference to parent element in xml structure to start from</param>
    /// <param name="NodeNames">List of node names to search for in nested structure</param>
    /// <param name="AttrName">Attribute name which value has to be checked on all nodes found with node name specified.</param>
    /// <param name="ExpectedAttrValue">Expected attribute value, if all found nodes have such attribute and value, they will be added to return list of node values.</param>
    public List<string> GetXmlNodeValues(XmlElement ParentXmlElement, List<string> NodeNames, string AttrName, string ExpectedAttrValue)
		{
			List<XmlElement> _ResultNodes = GetChildXmlElements(ParentXmlElement, NodeNames, AttrName, ExpectedAttrValue);
			
			List<string> _Result = new List<string>();
			foreach(XmlElement _Element in _ResultNodes)
			{
				_Result.Add(_Element.InnerText);
			}
			return _Result;
		}
		public List<string> GetXmlNodeValues(XmlElement ParentXmlElement, List<string> NodeNames)
		{
			List<XmlElement> _ResultNodes = GetChildXmlElements(ParentXmlElement, NodeNames);
			
			List<string> _Result = new List<string>();
			foreach(XmlElement _Element in _ResultNodes)
			{
				_Result.Add(_Element.InnerText);
			}
			return _Result;
		}
		public XmlElement GetFirstChildXmlElement(XmlElement ParentXmlElement, string NodeName)
		{
			List<string> _JustOneOnPath = new List<string>{NodeName};
      return GetFirstChildXmlElement(ParentXmlElement, _JustOneOnPath);
		}
		public XmlElement GetFirstChildXmlElement(XmlElement ParentXmlElement, string NodeName, string AttrName, string ExpectedAttrValue)
		{
			List<string> _JustOneOnPath = new List<string>{NodeName};
      return GetFirstChildXmlElement(ParentXmlElement, _JustOneOnPath, AttrName, ExpectedAttrValue);
		}
    /// <summary>
    /// Locate xml element in nested xml structure based on optional criterias.
    /// </summary>
    /// <param name="ParentXmlElement">Reference to parent element in xml structure to start from</param>
    /// <param name="NodeNamePath">Path to searched element - use as parameter name if node name is unknown or can be double</param>
    /// <param name="AttrName">Attribute name which value has to be checked on all nodes found with node name specified.</param>
    /// <param name="ExpectedAttrValue">Expected attribute value, if all found nodes have such attribute and value, they will be added to return list of node values.</param>
    public XmlElement GetFirstChildXmlElement(XmlElement ParentXmlElement, List<string> NodeNamePath, string AttrName, string ExpectedAttrValue)
		{
			List<XmlElement> _ResultNodes = GetChildXmlElements(ParentXmlElement, NodeNamePath, AttrName, ExpectedAttrValue);
			if(_ResultNodes.Count == 0)
				return null;

			return _ResultNodes[0];
		}
		public XmlElement GetFirstChildXmlElement(XmlElement ParentXmlElement, List<string> NodeNamePath)
		{
			List<XmlElement> _ResultNodes = GetChildXmlElements(ParentXmlElement, NodeNamePath);
			if(_ResultNodes.Count == 0)
				return null;

			return _ResultNodes[0];
		}
		public List<XmlElement> GetChildXmlElements(XmlElement ParentXmlElement, string NodeName)
		{
			List<string> _OnlyOnPath = new List<string>{NodeName};
			// Passing empty strings disables attribute filtering in the full overload.
			return GetChildXmlElements(ParentXmlElement, _OnlyOnPath, "", "");
		}
		public List<XmlElement> GetChildXmlElements(XmlElement ParentXmlElement, List<string> NodeNamePath)
		{
			return GetChildXmlElements(ParentXmlElement, NodeNamePath, "", "");
		}
    public List<XmlElement> GetChildXmlElements(XmlElement ParentXmlElement, string NodeName, string AttrName, string ExpectedAttrValue)
		{
			List<string> _OnlyOnPath = new List<string>{NodeName};
			return GetChildXmlElements(ParentXmlElement, _OnlyOnPath, AttrName, ExpectedAttrValue);
		}
    /// <summary>
    /// Locate all xml elements in nested xml structure based on optional criterias.
    /// </summary>
    /// <param name="ParentXmlElement">Reference to parent element in xml structure to start from.</param>
    /// <param name="NodeNamePath">Path to searched element - use as parameter name if node name is unknown or can be twice in one path</param>
    /// <param name="AttrName">Attribute name which value has to be checked on all nodes found with node name specified.</param>
    /// <param name="ExpectedAttrValue">Expected attribute value, if all found nodes have such attribute and value, they will be added to return list of node values.</param>
    public List<XmlElement> GetChildXmlElements(XmlElement ParentXmlElement, List<string> NodeNamePath, string AttrName, string ExpectedAttrValue)
		{
			// The caller's list loses its first name; each child recurses on its own copy of the
			// rest.
			if(NodeNamePath.Count < 1)
				throw new ApplicationException("NordelixSoapClient::GetXmlNodeValues -> AttributeList.Count == NodeNames.Count < 1 !");
			
			string _ThisNodeName = NodeNamePath[0];
      
			// The removal must happen before the recursion below, which continues with the
			// remaining names.
			NodeNamePath.RemoveAt(0);
			
			// GetElementsByTagName searches all descendants, so the direct-child test below is
			// needed to keep each name bound to exactly one level.
			XmlNodeList _ResultNodes = ParentXmlElement.GetElementsByTagName(_ThisNodeName);
			List<XmlElement> _Result = new List<XmlElement>();
			
			string _AttrValue;
			List<XmlElement>_GCEResult;

			foreach(XmlElement _ChildElement in _ResultNodes)
			{
				if(_ChildElement.ParentNode != ParentXmlElement)//Nur direkte Kinder des Übergebenen XmlElements vergleichen.
					continue;

				if(NodeNamePath.Count == 0)
				{
					// An empty attribute name or an empty expected value turns the attribute
					// filter off, and every matching leaf element is returned.
					if(String.IsNullOrEmpty(AttrName) || String.IsNullOrEmpty(ExpectedAttrValue))
					{
						_Result.Add(_ChildElement);
					}
					else
					{
						// GetAttribute returns an empty string for a missing attribute, so an
						// element without the attribute never matches a non-empty expected value.
						_AttrValue = _ChildElement.GetAttribute(AttrName);
						if(_AttrValue != null && _AttrValue == ExpectedAttrValue)
							_Result.Add(_ChildElement);
					}
				}
				else
				{
					_GCEResult = GetChildXmlElements(_ChildElement, new List<string>(NodeNamePath), AttrName, ExpectedAttrValue);
					_Result.AddRange(_GCEResult);
				}
			}
			return _Result;
		}

    /// <summary>
    /// Take all text between '>' and '/'
    /// </summary>
    /// <param name="node"></param>
    /// <param name="xpath">node//node[@attribute='value']</param>
    public string GetNodeValueByXPath(XmlNode node, string xpath)
    {
      // If the XPath matches nothing, the node is null and GetNodeValue returns null.
      XmlNode _SelectedNode = node.SelectSingleNode(xpath);
      return GetNodeValue(_SelectedNode);
    }

    public IDictionary<string, string> GetDialogNodeValues(XmlNode node)
    {
      Dictionary<string, string> retDict = new Dictionary<string, string>();
      if (node != null)
      {
        XmlNodeList nodes = node.SelectNodes("a");
        if (nodes != null)
        {
          foreach (XmlNode n in nodes)
          {
            // Every "a" child must carry a "name" attribute; without one, attr is null and reading
            // Value throws.
            XmlAttribute attr = n.Attributes["name"];
            string key = attr.Value;
            
            string value = GetNodeValue(n);
            // On a duplicate name the first occurrence wins; later ones are only logged.
            if (!retDict.ContainsKey(key))
            {
              retDict.Add(key, value);
            }
            else if (_DebugWriter != null)
            {
              _DebugWriter.WriteLine("XmlUtils.GetDialogNodeValues -> ignored duplicate attribute '{0}' with value '{1}'", key, value);
            }
          }
        }
      }
      return retDict;
    }

    public List<string> GetXmlNodeValuesXPath(string XmlString, string XPathString)
    {
      StringReader _Reader = new StringReader(XmlString);
      // DTDs are parsed, but with no resolver no external resources are fetched.
      XmlReaderSettings _Settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse, XmlResolver = null };
      XPathDocument _XmlDoc = new XPathDocument(XmlReader.Create(_Reader, _Settings));
      
      XPathNavigator _Navigator = _XmlDoc.CreateNavigator();
      XPathExpression _Expression = _Navigator.Compile(XPathString);
      
      XPathNodeIterator _Iterator = _Navigator.Select(_Expression);
      List<string> _Result = new List<string>();
      while( _Iterator.MoveNext())
      {
        // The navigator is cloned because Current is repositioned by the next MoveNext.
        XPathNavigator _SingleNode = _Iterator.Current.Clone();
        _Result.Add(_SingleNode.Value);
      }
      return _Result;
    }

    private void WriteLine(string StringToWrite)
    {
      if (_DebugWriter != null)
        _DebugWriter.WriteLine(StringToWrite);
    }
	}
}
