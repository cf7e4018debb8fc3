/*
 * Call state that asks the IPC server to stop, and its text form appends a shutdown marker.
 */
using System;

namespace ValriTor
{
  [Serializable]
  public sealed class NordelixIpcServerShutdown : NordelixMethodCallState
  {
    public override string ToString()
    {
      return base.ToString() + " IPC SERVER SHUTDOWN";
    }
  }
}
