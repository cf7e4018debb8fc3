using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Aras.LORDEREL
{
	/// <summary>
	/// An AML item as a request builds it, or what the server answered: one item, a collection of
	/// items, or an error (a SOAP fault).
	/// </summary>
	public class Item
	{
		private readonly Innovator _innovator;
		private readonly XmlDocument _dom;
		// The item this object stands for; null for a collection, an error or a result without items.
		private XmlElement _node;

		internal Item(Innovator innovator, XmlDocument dom, XmlElement node)
		{
			_innovator = innovator;
			_dom = dom;
			_node = node;
		}

		internal Innovator Innovator => _innovator;

		/// <summary>
		/// Reads an answer; an exception on the way becomes an error item with its message.
		/// </summary>
		internal static Item FromResponse(Innovator innovator, Func<string> getResponse)
		{
			var dom = new XmlDocument();
			try
			{
				dom.LoadXml(getResponse());
			}
			catch (Exception e)
			{
				dom.LoadXml(HttpServerConnection.BuildSoapEnvelope("SOAP-ENV:Fault", "<faultcode>SOAP-ENV:Server</faultcode><faultstring /><detail />"));
				dom.SelectSingleNode("//faultstring").InnerText = e.Message;
				dom.SelectSingleNode("//detail").InnerText = e.ToString();
			}
			var item = new Item(innovator, dom, null);
			List<XmlElement> items = item.GetItems();
			item._node = items.Count == 1 ? items[0] : null;
			return item;
		}

		private XmlNode GetFault()
		{
			return _dom.SelectSingleNode("//*[local-name()='Fault']");
		}

		private XmlElement GetResultElement()
		{
			return (XmlElement)_dom.SelectSingleNode("/*[local-name()='Envelope']/*[local-name()='Body']/Result");
		}

		internal string GetResultProperty(string name)
		{
			return GetResultElement()?.SelectSingleNode(name)?.InnerText;
		}

		private List<XmlElement> GetItems()
		{
			if (_node != null)
			{
				return new List<XmlElement> { _node };
			}
			XmlElement container = GetResultElement() ?? _dom.DocumentElement;
			return container == null || isError() ? new List<XmlElement>() : container.SelectNodes("Item").Cast<XmlElement>().ToList();
		}

		public Item apply()
		{
			return _innovator.Apply(_node ?? _dom.DocumentElement);
		}

		public Item apply(string action)
		{
			setAttribute("action", action);
			return apply();
		}

		/// <summary>
		/// Turns this item into a collection when it is one item, dropping it when it is still empty.
		/// </summary>
		public void appendItem(Item item)
		{
			XmlElement aml = _dom.DocumentElement;
			if (aml == null || aml.Name != "AML")
			{
				aml = _dom.CreateElement("AML");
				if (_node != null && (_node.HasAttributes || _node.HasChildNodes))
				{
					aml.AppendChild(_node);
				}
				_dom.RemoveAll();
				_dom.AppendChild(aml);
				_node = null;
			}
			aml.AppendChild(_dom.ImportNode(item._node, true));
		}

		/// <summary>
		/// The file goes to the vault when the item is applied: to vaultServerId, or for an item
		/// already in a vault, to that vault.
		/// </summary>
		public void attachPhysicalFile(string filePath)
		{
			setProperty("actual_filename", filePath);
		}

		public void attachPhysicalFile(string filePath, string vaultServerId)
		{
			attachPhysicalFile(filePath);
			XmlElement relationships = GetOrCreateProperty("Relationships");
			XmlElement located = (XmlElement)relationships.AppendChild(_dom.CreateElement("Item"));
			located.SetAttribute("type", "Located");
			located.SetAttribute("action", "add");
			located.AppendChild(_dom.CreateElement("related_id")).InnerText = vaultServerId;
		}

		public string getAttribute(string attributeName, string defaultValue)
		{
			return _node != null && _node.HasAttribute(attributeName) ? _node.GetAttribute(attributeName) : defaultValue;
		}

		public void setAttribute(string attributeName, string attributeValue)
		{
			_node.SetAttribute(attributeName, attributeValue);
		}

		public string getErrorCode()
		{
			return GetFault()?.SelectSingleNode("faultcode")?.InnerText;
		}

		public string getErrorString()
		{
			return GetFault()?.SelectSingleNode("faultstring")?.InnerText;
		}

		public string getErrorDetail()
		{
			return GetFault()?.SelectSingleNode("detail")?.InnerText;
		}

		public string getID()
		{
			if (_node == null)
			{
				return null;
			}
			return _node.HasAttribute("id") ? _node.GetAttribute("id") : getProperty("id");
		}

		public void setID(string id)
		{
			_node.SetAttribute("id", id);
		}

		public string getType()
		{
			return _node?.GetAttribute("type");
		}

		public Item getItemByIndex(int index)
		{
			return new Item(_innovator, _dom, GetItems()[index]);
		}

		/// <summary>
		/// -1 for an error.
		/// </summary>
		public int getItemCount()
		{
			return isError() ? -1 : GetItems().Count;
		}

		public bool isCollection()
		{
			return _node == null && GetItems().Count > 1;
		}

		public bool isError()
		{
			return GetFault() != null;
		}

		/// <summary>
		/// 0 when nobody has locked the item, 1 when the current user has, 2 when another user has.
		/// </summary>
		public int getLockStatus()
		{
			string lockedById = getProperty("locked_by_id", string.Empty);
			if (lockedById.Length == 0)
			{
				return 0;
			}
			return lockedById == _innovator.getUserID() ? 1 : 2;
		}

		public Item lockItem()
		{
			return ApplyToThisItem("lock");
		}

		public Item unlockItem()
		{
			return ApplyToThisItem("unlock");
		}

		private Item ApplyToThisItem(string action)
		{
			Item request = _innovator.newItem(getType(), action);
			request.setID(getID());
			return request.apply();
		}

		/// <summary>
		/// The text of the answer's Result, or its XML when it holds elements.
		/// </summary>
		public string getResult()
		{
			XmlElement result = GetResultElement();
			if (result == null)
			{
				return string.Empty;
			}
			return result.ChildNodes.OfType<XmlElement>().Any() ? result.InnerXml : result.InnerText;
		}

		private XmlElement GetProperty(string propertyName)
		{
			return _node?.SelectSingleNode(propertyName) as XmlElement;
		}

		private XmlElement GetOrCreateProperty(string propertyName)
		{
			return GetProperty(propertyName) ?? (XmlElement)_node.AppendChild(_dom.CreateElement(propertyName));
		}

		public string getProperty(string propertyName)
		{
			return getProperty(propertyName, null);
		}

		/// <summary>
		/// For a property that holds an item, its id.
		/// </summary>
		public string getProperty(string propertyName, string defaultValue)
		{
			XmlElement property = GetProperty(propertyName);
			if (property == null)
			{
				return defaultValue;
			}
			XmlElement item = property.SelectSingleNode("Item") as XmlElement;
			return item != null ? new Item(_innovator, _dom, item).getID() : property.InnerText;
		}

		public void setProperty(string propertyName, string propertyValue)
		{
			XmlElement property = GetOrCreateProperty(propertyName);
			property.RemoveAll();
			property.InnerText = propertyValue;
		}

		public void setPropertyCondition(string propertyName, string condition)
		{
			GetOrCreateProperty(propertyName).SetAttribute("condition", condition);
		}

		/// <summary>
		/// The item a property holds, or else one made from the type and id that it names; null
		/// when it is empty.
		/// </summary>
		public Item getPropertyItem(string propertyName)
		{
			XmlElement property = GetProperty(propertyName);
			if (property == null)
			{
				return null;
			}
			if (property.SelectSingleNode("Item") is XmlElement item)
			{
				return new Item(_innovator, _dom, item);
			}
			if (property.InnerText.Length == 0)
			{
				return null;
			}
			Item reference = _innovator.newItem(property.GetAttribute("type"), "get");
			reference.setID(property.InnerText);
			return reference;
		}

		public void setPropertyItem(string propertyName, Item item)
		{
			XmlElement property = GetOrCreateProperty(propertyName);
			property.RemoveAll();
			property.AppendChild(_dom.ImportNode(item._node, true));
		}
	}
}
