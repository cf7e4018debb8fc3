using System;
using Aras.LORDEREL;

namespace Aras.IOME
{
	/// <summary>
	/// The outcome of one file's download: the File item, or the error that stopped it.
	/// </summary>
	public class DownloadResult
	{
		public Exception Error { get; internal set; }

		public Item Result { get; internal set; }
	}
}
