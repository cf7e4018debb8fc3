using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Aras.LORDEREL;

namespace Aras.IOME
{
	/// <summary>
	/// Locks and downloads the File items of a configuration: one item, or a collection of items.
	/// </summary>
	public class CheckoutManager
	{
		private readonly Item _configuration;

		internal CheckoutManager(Item configuration)
		{
			_configuration = configuration;
		}

		/// <summary>
		/// Locks every item and returns the first failure, or else the last locked item.
		/// </summary>
		public Item Lock()
		{
			Item result = null;
			for (int i = 0; i < _configuration.getItemCount(); i++)
			{
				Item locked = _configuration.getItemByIndex(i).lockItem();
				if (result == null || !result.isError())
				{
					result = locked;
				}
			}
			return result;
		}

		/// <summary>
		/// Downloads each File into targetDir under its filename, with numberOfThreads downloads at
		/// a time, and returns a DownloadResult for each file id.
		/// </summary>
		public Hashtable DownloadFiles(string targetDir, int numberOfThreads)
		{
			var results = new Hashtable();
			var items = Enumerable.Range(0, Math.Max(_configuration.getItemCount(), 0)).Select(_configuration.getItemByIndex).ToList();
			Parallel.ForEach(items, new ParallelOptions { MaxDegreeOfParallelism = Math.Max(numberOfThreads, 1) }, item =>
			{
				string fileId = item.getID();
				var result = new DownloadResult();
				try
				{
					Innovator innovator = item.Innovator;
					Item query = innovator.newItem("File", "get");
					query.setID(fileId);
					result.Result = query.apply();
					if (!result.Result.isError())
					{
						Uri vaultUrl = innovator.GetVaultUrlOfFile(fileId);
						innovator.Connection.DownloadFile(vaultUrl, fileId, Path.Combine(targetDir, result.Result.getProperty("filename")));
					}
				}
				catch (Exception e)
				{
					result.Error = e;
				}
				lock (results)
				{
					results[fileId] = result;
				}
			});
			return results;
		}
	}
}
