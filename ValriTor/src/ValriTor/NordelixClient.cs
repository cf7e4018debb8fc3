using ValriTor.IPC;
using System;
using System.Diagnostics;
using System.IO;
using System.ComponentModel;
using System.Threading;

namespace ValriTor
{
  public class NordelixClient : IDisposable 
  {
    private IpcClient _Client;
    
    /// <summary>
    /// Connects lazily on the first call and reuses that connection for later calls; the first
    /// connect attempt waits only 50 ms. A null PipeName means the name derived from the call state.
    /// </summary>
    public int Execute(NordelixMethodCallState CallState, string PipeName = null)
    {
      if (_Client == null)
      {
        _Client = new IpcClient();
        string pipeName = PipeName ?? _Client.GeneratePipeName(CallState);
        if (!_Client.ConnectServer(pipeName, 50))
        {
          // A shutdown request never starts a server: if none is running, there is nothing to
          // shut down.
          if (CallState is NordelixIpcServerShutdown)
          {
            _Client = null;
            return 0;
          }
          try
          {
            string dllPath = Path.GetDirectoryName(GetType().Assembly.Location);
            // The pipe name and log directory are quoted so that paths with spaces reach the
            // helper process as single arguments.
            string arguments = string.Format("\"{0}\" \"{1}\"", pipeName, CallState.LogDirectory);
            ProcessStartInfo psi = new ProcessStartInfo(Path.Combine(dllPath, "ValriTor.exe"), arguments);
            
            Debug.WriteLine("Start IPC-Process now!");
            using (Process.Start(psi)) { }
          }
					catch (Win32Exception w32x)
					{
						Debug.WriteLine("Error " + w32x.NativeErrorCode + ": Starting Process failed!");
						throw w32x;
					}
          
          // This gives the new process time to create its pipe before a longer, 5 s connect
          // attempt.
          Thread.Sleep(200);
          // On failure _Client is dropped, so a later call connects again.
          if (!_Client.ConnectServer(pipeName, 5000))
          {
            _Client = null;
            throw new Exception("No connection to ipc server.");
          }
        }
      }
      return _Client.ExecuteOnIpcServer(CallState);
    }

    public void Dispose()
    {
      if (_Client != null)
        _Client.Dispose();
        
      Debug.WriteLine("NordelixClient.Dispose(): Connection to Ipc-Server disposed!");
    }
  }
}
