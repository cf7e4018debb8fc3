/*
 * Sends one call state over a named pipe and reads back one reply. ConnectServer must succeed
 * first, or ExecuteOnIpcServer throws NotConnectedException.
 */
using System;
using System.IO.Pipes;
using System.Security.Principal;

using NordelixArasCommon;

namespace ValriTor.IPC
{
  class IpcClient : IpcComponent, IDisposable 
  {
    private NamedPipeClientStream _IpcClientStream;

    public bool ConnectServer(string pipeName, int ConnectTimeout)
    {
      _IpcClientStream = GetConnectedClientStream(pipeName, ConnectTimeout);
      return _IpcClientStream != null;
    }

    public int ExecuteOnIpcServer(NordelixMethodCallState args)
    {
      if (_IpcClientStream == null || !_IpcClientStream.IsConnected)
        throw new NotConnectedException();

      SendMessage(_IpcClientStream, args);
      NordelixState state = ReceiveMessage(_IpcClientStream);
      
      // Only a NordelixMethodCallState reply carries a Result, and any other reply type yields
      // -10.
      if (state is NordelixMethodCallState)
      {
        return ((NordelixMethodCallState)state).Result;
      }
      else
      {
        return -10;
      }
    }

    public override void Dispose()
    {
      // The base resources are released first, then the pipe, which is skipped when no connection
      // was made.
      base.Dispose();
      if (_IpcClientStream != null)
        _IpcClientStream.Dispose();
    }
  }

  public class NotConnectedException : NordelixException
  {
    public NotConnectedException()
      : base("IPC not connected")
    { }
  }
}
