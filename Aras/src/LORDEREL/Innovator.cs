using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Aras.Utils;

namespace Aras.LORDEREL
{
	/// <summary>
	/// Makes items and sends them to the server of its connection.
	/// </summary>
	public class Innovator
	{
		private readonly HttpServerConnection _connection;

		internal Innovator(HttpServerConnection connection)
		{
			_connection = connection;
		}

		internal HttpServerConnection Connection => _connection;

		public string getUserID()
		{
			return _connection.UserId;
		}

		/// <summary>
		/// An item with neither type nor action, which appendItem turns into a collection.
		/// </summary>
		public Item newItem()
		{
			var dom = new XmlDocument();
			return new Item(this, dom, (XmlElement)dom.AppendChild(dom.CreateElement("Item")));
		}

		/// <summary>
		/// An item to add gets a new id, so that it can be referenced before it is applied.
		/// </summary>
		public Item newItem(string itemTypeName, string action)
		{
			Item item = newItem();
			item.setAttribute("type", itemTypeName);
			item.setAttribute("action", action);
			if (action == "add")
			{
				item.setID(Guid.NewGuid().ToString("N").ToUpperInvariant());
			}
			return item;
		}

		/// <summary>
		/// Returns null when no such item exists, and an error item for any other failure.
		/// </summary>
		public Item getItemById(string itemTypeName, string id)
		{
			Item query = newItem(itemTypeName, "get");
			query.setID(id);
			return NullWhenNotFound(query.apply());
		}

		public Item getItemByKeyedName(string itemTypeName, string keyedName)
		{
			Item query = newItem(itemTypeName, "get");
			query.setProperty("keyed_name", keyedName);
			return NullWhenNotFound(query.apply());
		}

		private static Item NullWhenNotFound(Item result)
		{
			return result.isError() && result.getErrorCode() == "0" ? null : result;
		}

		/// <summary>
		/// Sends a request. Files attached to File items in it go to the vault first, in the
		/// transaction whose commit applies the request. A failure comes back as an error item.
		/// </summary>
		internal Item Apply(XmlElement request)
		{
			request = (XmlElement)request.CloneNode(true);
			return Item.FromResponse(this, () =>
			{
				var files = new Dictionary<string, IFileUploadInfo>();
				string vaultId = null;
				foreach (XmlElement file in request.SelectNodes("descendant-or-self::Item[@type='File'][actual_filename]").Cast<XmlElement>().ToList())
				{
					XmlElement path = (XmlElement)file.SelectSingleNode("actual_filename");
					file.RemoveChild(path);
					string fileId = file.GetAttribute("id");
					files[fileId] = new DiskFileUploadInfo(path.InnerText);
					if (vaultId == null)
					{
						XmlNode located = file.SelectSingleNode("Relationships/Item[@type='Located']/related_id");
						vaultId = located != null ? located.InnerText : GetVaultIdOfFile(fileId);
					}
				}

				if (files.Count == 0)
				{
					return _connection.CallAction("ApplyItem", request.OuterXml);
				}
				return _connection.UploadFilesAndApply(GetVaultUrl(vaultId), files, request.OuterXml);
			});
		}

		/// <summary>
		/// The vault that holds a File, from the File's Located relationship.
		/// </summary>
		internal Uri GetVaultUrlOfFile(string fileId)
		{
			return GetVaultUrl(GetVaultIdOfFile(fileId));
		}

		private string GetVaultIdOfFile(string fileId)
		{
			Item located = newItem("Located", "get");
			located.setProperty("source_id", fileId);
			located = located.apply();
			if (located.isError())
			{
				throw new InvalidOperationException("The vault of file '" + fileId + "' is not known: " + located.getErrorString());
			}
			return located.getItemByIndex(0).getProperty("related_id");
		}

		private Uri GetVaultUrl(string vaultId)
		{
			Item vault = getItemById("Vault", vaultId);
			if (vault == null || vault.isError())
			{
				throw new InvalidOperationException("Vault '" + vaultId + "' not found.");
			}
			return new Uri(vault.getProperty("vault_url"));
		}
	}
}
