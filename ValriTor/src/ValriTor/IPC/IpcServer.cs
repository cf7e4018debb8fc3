using System;
using System.IO;
using System.IO.Pipes;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace ValriTor.IPC
{
    public class IpcServer : IpcComponent
    {
        public const String SHUTDOWN_STRING = "Shutdown_IpcServer";

        // the timeout of no entry received before IpcServer shuts down
        private readonly int SHUTDOWN_TIMEOUT;

        private readonly Thread _IpcMessagingThread;

        private readonly NordelixSession _Session;

        private readonly String _PipeName;

        private readonly Timer _ShutdownTimer;

        private NamedPipeServerStream _IpcServerStream;

        [STAThread]
        public static void Main(String[] Args)
        {
            if (Args != null && Args.Length > 0)
            {
                String pipeName = Args[0];
                String logPath = String.Empty;
                if (Args.Length > 1)
                {
                    logPath = Args[1];
                }
                IpcServer aServer = new IpcServer(pipeName, logPath);
                aServer._IpcMessagingThread.Join();
                // The session ends when the background process stops.
                aServer._Session.Logout();
                aServer._Session._DebugWriter.Flush();
                Environment.ExitCode = 0;
            }
            else
            {
                Environment.ExitCode = 3;
            }
        }

        private IpcServer(String pipeName, String logPath)
            : base()
        {
            SHUTDOWN_TIMEOUT = 1800000;
            _ShutdownTimer = new Timer((o) => { this.Dispose(); });
            _ShutdownTimer.Change(SHUTDOWN_TIMEOUT, Timeout.Infinite);
            _PipeName = pipeName;
            _Session = new NordelixSession(logPath, null);
            _IpcMessagingThread = new Thread(this.StartIPCServerThread);
            _IpcMessagingThread.Name = this.GetType().Name + ".PipeMessagingThread";
            _IpcMessagingThread.IsBackground = true;
            _IpcMessagingThread.Start();
        }

        // Sets up a pipe and starts a loop to receive + process + answer incoming requests
        private void StartIPCServerThread()
        {
            while (!_IsDisposing)
            {
                if (_IpcServerStream == null)
                {
                    try
                    {
                        _IpcServerStream = GetServerStream(_PipeName);
                    }
                    catch (IOException)
                    {
                        // no client wants to talk -> wait 10 ms
                        _IpcServerStream = null;
                        Thread.Sleep(10);
                    }
                }
                bool endPipeTransaction = (_IpcServerStream == null);
                // if a client wants to talk, loop transaction, but do not block Client when stopped
                while (!endPipeTransaction && !_IsDisposing)
                {
                    // if pipe is not yet connected
                    if (!_IpcServerStream.IsConnected)
                    {
                        try
                        {
                            _IpcServerStream.WaitForConnection();
                        }
                        catch (Exception)
                        {
                            // reset named pipe to idle state
                            endPipeTransaction = true;
                        }
                    }
                    else
                    {
                        endPipeTransaction = StartAsyncReceive();
                    }
                }
                // if loop was broken because of settings objection -> dispose pipe stream to guarantee consistent cleanup of state of pipe
                if (endPipeTransaction)
                {
                    if (_IpcServerStream != null)
                    {
                        _IpcServerStream.Dispose();
                    }
                    _IpcServerStream = null;
                }
            }
        }

        private bool StartAsyncReceive()
        {
            // start async receiving message
            try
            {
                NordelixState item = ReceiveMessage(_IpcServerStream);
                if (item != null)
                {
                    // reset shutdown timer
                    _ShutdownTimer.Change(SHUTDOWN_TIMEOUT, Timeout.Infinite);
                    item.State = "RECEIVED";
                    Trace.WriteLine("start " + item);
                    // react and collaborate inside this loop to prevent race conditions.
                    if (item is NordelixIpcServerShutdown)
                    {
                        this.Dispose();
                        item.State = "EXECUTED";
                    }
                    else if (item is NordelixMethodCallState)
                    {
                        NordelixMethodCallState nordelixItem = (NordelixMethodCallState)item;
                        nordelixItem.State = "EXECUTING";
                        if (nordelixItem.Method == null)
                        {
                            // Newer clients name the method instead of sending the delegate; only a
                            // class of this program is looked up.
                            int LastDot = nordelixItem.MethodName.LastIndexOf('.');
                            nordelixItem.Method = (NordelixMethodCallState.NordelixMethod)Delegate.CreateDelegate(
                                typeof(NordelixMethodCallState.NordelixMethod),
                                typeof(IpcServer).Assembly.GetType(nordelixItem.MethodName.Substring(0, LastDot), true),
                                nordelixItem.MethodName.Substring(LastDot + 1));
                        }
                        // call the method which MUST be a static method
                        // with the signature void methodName(NordelixSession, NordelixMethodCallState).
                        nordelixItem.Method.Invoke(
                            _Session,
                            nordelixItem
                            );
                        nordelixItem.State = "EXECUTED";
                        SendMessage(_IpcServerStream, nordelixItem);
                        nordelixItem.State = "RESULT_SENT";
                    }
                    else
                    {
                        item.State = "NO_ACTION";
                    }
                    Trace.WriteLine("end " + item);
                }
                else
                {
                    NordelixState response = new NordelixState();
                    response.State = "COM_ERROR";
                    SendMessage(
                        _IpcServerStream,
                        response
                        );
                }
                return false;
            }
            catch (IOException)
            {
                // pipe stream was destroyed outside this try-catch-finally block,
                // broken pipe exception is thrown to reset stream to idle state
                return true;
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            _ShutdownTimer.Dispose();
            // The messaging thread may have just dropped its stream.
            NamedPipeServerStream ServerStream = _IpcServerStream;
            if (ServerStream != null)
            {
                ServerStream.Dispose();
            }
        }
    }
}
