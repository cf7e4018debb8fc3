using System.IO;

namespace Aras.Utils
{
	/// <summary>
	/// A file to upload; its stream is opened on first use and kept until DisposeFileStreamIfNeeded.
	/// </summary>
	internal interface IFileUploadInfo
	{
		bool Exists { get; }
		string FullName { get; }
		string Name { get; }
		long Length { get; }
		Stream GetFileStream();
		void DisposeFileStreamIfNeeded();
	}

	internal class DiskFileUploadInfo : IFileUploadInfo
	{
		private readonly FileInfo _fileInfo;
		private Stream _stream;

		internal DiskFileUploadInfo(string path)
		{
			_fileInfo = new FileInfo(path);
		}

		public bool Exists => _fileInfo.Exists;
		public string FullName => _fileInfo.FullName;
		public string Name => _fileInfo.Name;
		public long Length => _fileInfo.Length;

		/// <summary>
		/// Opened once and then reused. FileShare.Read lets other readers open the file while the
		/// upload holds it.
		/// </summary>
		public Stream GetFileStream()
		{
			return _stream ?? (_stream = new FileStream(_fileInfo.FullName, FileMode.Open, FileAccess.Read, FileShare.Read));
		}

		public void DisposeFileStreamIfNeeded()
		{
			// Resetting to null lets a later GetFileStream reopen the file instead of returning a
			// disposed stream.
			_stream?.Dispose();
			_stream = null;
		}
	}
}
