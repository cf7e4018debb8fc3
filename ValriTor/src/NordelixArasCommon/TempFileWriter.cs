/*
 * Appends text lines to one file through a StreamWriter layered on a write-only FileStream, with
 * an optional time-of-day prefix per line. When the path is null or empty, or opening throws an
 * IOException, the path is left or set empty and every WriteLine returns without writing, so
 * logging callers need no checks. Dispose releases the writer before the stream, while the
 * finalizer only marks the object disposed.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace NordelixArasCommon
{
	internal class TempFileWriter: IDisposable
  {
    private string _TempFilePath;
    private readonly FileMode _Mode;
    private readonly FileStream _FileStreamObj;
    private readonly StreamWriter _StreamWriterObj;
    private bool _IsDisposed;

    public TempFileWriter(string TempDir, string FileName, FileMode Mode)
				: this(Path.Combine(TempDir, FileName), Mode)
		{
		}

    ~TempFileWriter()
    {
      Dispose(false);
    }

    public TempFileWriter(string FilePath, FileMode Mode)
    {
      _Mode = Mode;

      // An empty path leaves both streams null, and the path checks in WriteLine keep them from
      // being used.
      if(string.IsNullOrEmpty(FilePath))
        return;

      SetFile(FilePath);

      try
      {
        _FileStreamObj = new FileStream(_TempFilePath, _Mode, FileAccess.Write);
        _StreamWriterObj = new StreamWriter(_FileStreamObj);
      }
      catch(IOException)
      {
        // Clearing the path turns later writes into no-ops instead of failures.
        SetFile("");
      }
    }

    /// <summary>
    /// With AutoFlush every line reaches the file as it is written.
    /// </summary>
    public TempFileWriter(string FilePath, FileMode Mode, bool AutoFlush)
      : this(FilePath, Mode)
    {
      if(_StreamWriterObj != null)
        _StreamWriterObj.AutoFlush = AutoFlush;
    }

    protected void SetFile(string FilePath)
    {
      _TempFilePath = FilePath;
    }

    public string GetFile()
    {
      return _TempFilePath;
    }

    public void Flush()
    {
      if(_StreamWriterObj != null)
        _StreamWriterObj.Flush();
      if(_FileStreamObj != null)
        _FileStreamObj.Flush();
    }

    public void WriteLine(string StringToWrite, bool showTimestamp)
    {
      if(showTimestamp)
      {
        DateTime dtmNow = DateTime.Now;
        // Example: at 14:05:09.0421 the line "start" becomes "14:05:09:0421 | start".
        WriteLine(dtmNow.ToString("HH:mm:ss:ffff | ") + StringToWrite);
      }
      else
        WriteLine(StringToWrite);
    }

    public void WriteLine(string StringToWrite)
    {
      if(string.IsNullOrEmpty(_TempFilePath))
        return;

      _StreamWriterObj.WriteLine(StringToWrite);
    }

    public void WriteLine(string FormatStringToWrite, params object[] arg)
    {
      if(string.IsNullOrEmpty(_TempFilePath))
        return;

      // The formatted text is written as it is, with a timestamp.
      string strStringToWrite = String.Format(FormatStringToWrite, arg);
      WriteLine(strStringToWrite, true);
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
      if(!_IsDisposed)
      {
        // Only an explicit Dispose releases the streams, because during finalization they may
        // already have been finalized.
        if(disposing)
        {
          if(_StreamWriterObj != null)
          {
            // The writer is disposed first so that its buffered text is flushed before the stream
            // closes.
            _StreamWriterObj.Dispose();
            System.Diagnostics.Debug.WriteLine("TempFileWriter.Dispose(): Dispose() on sw (StreamWriter) called");
          }
          if(_FileStreamObj != null)
          {
            _FileStreamObj.Dispose();
            System.Diagnostics.Debug.WriteLine("TempFileWriter.Dispose(): Dispose() on fs (FileStream) called");
          }
        }
        System.Diagnostics.Debug.WriteLine("TempFileWriter.Dispose(): Done");
      }
      // This is set outside the check, so a second Dispose call releases nothing again.
      _IsDisposed = true; 
    }
	}
}
