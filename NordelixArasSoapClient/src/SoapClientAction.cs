/*
 * Turns the client's positional command-line arguments into a call state, sends it once to the
 * service through a NordelixClient and keeps an integer result that Main reads back. The
 * constructor must run first: it checks the argument count, fills the state by position and may
 * already set a nonzero result. A nonzero result makes Execute return without contacting the
 * service. Otherwise Execute sets the log directory and method name, makes the call and may follow
 * it with a shutdown request. Progress goes to the console and, when given, to the call-thread
 * log.
 */
using NordelixArasCommon;
using ValriTor;
using static ValriTor.NordelixArasSoapClient.SoapClient;

namespace NordelixArasSoapClient
{
    internal class SoapClientAction
    {
        /// <summary>
        /// Call state filled from the arguments and passed to the service in Execute.
        /// </summary>
        private SoapClientCallState _MethodState;
        private string _InfoStr;
        /// <summary>
        /// Stays 0 until something fails: -1 for no arguments, 1 for fewer than 13, -20 for an
        /// exception from the call, otherwise whatever Client.Execute returns.
        /// </summary>
        private int _Result;
        /// <summary>
        /// Borrowed from Main, which disposes it after the worker thread ends; null turns logging
        /// off here.
        /// </summary>
        private TempFileWriter? _Log = null;
        private string _ActionName = "";

        public SoapClientAction(string[] Args, TempFileWriter? PdmCallThreadLog, string InfoStr)
        {
            _Log = PdmCallThreadLog;
            _Result = 0;

            // Thirteen positional arguments, indexes 0 to 12, are required; the switch's default
            // ignores any extras.
            int ExpectedArgs = 13;

            if (Args.Length < 1)
            {
                _Result = -1;
                return;
            }
            _ActionName = Args[0];

            int GivenArgs = Args.Length;

            Console.WriteLine("SoapClientAction.SoapClientAction -> action:'" + Args[0] + "'");
            Log("SoapClientAction.SoapClientAction -> action:'" + Args[0] + "'");

            _MethodState = new SoapClientCallState();
            _MethodState.AdditionalInfo = InfoStr;

            // Too few arguments leave the state almost empty, but a _Result of 1 makes Execute
            // return before the state is sent.
            if (GivenArgs < ExpectedArgs)
            {
                Console.WriteLine("Error: Number of passed arguments is " + GivenArgs.ToString() + ", expected " + ExpectedArgs.ToString() + " !");
                Log("Error: Number of passed arguments is " + GivenArgs.ToString() + ", expected " + ExpectedArgs.ToString() + " !");
                Console.WriteLine("Size: '" + GivenArgs.ToString() + "'");
                Log("Size: '" + GivenArgs.ToString() + "'");

                _Result = 1;
                return;
            }

            // Each position maps to one state field; once the count check has passed, every case
            // from 0 to 12 runs exactly once.
            for (int ArgIndex = 0; ArgIndex < Args.Length; ArgIndex++)
            {
                switch (ArgIndex)
                {
                    case 0:
                        _MethodState.Action = Args[ArgIndex];
                        Console.WriteLine("Action: '" + _MethodState.Action + "'.");
                        Log("Action: '" + _MethodState.Action + "'.");
                        break;
                    case 1:
                        _MethodState.SoapTargetUrl = Args[ArgIndex];
                        Console.WriteLine("SoapTargetUrl: '" + _MethodState.SoapTargetUrl + "'");
                        Log("SoapTargetUrl: '" + _MethodState.SoapTargetUrl + "'");
                        break;
                    case 2:
                        _MethodState.User = Args[ArgIndex];
                        Console.WriteLine("User: '" + _MethodState.User + "'");
                        Log("User: '" + _MethodState.User + "'");
                        break;
                    // The password and the login XML are stored but not echoed to the console or
                    // the log.
                    case 3:
                        _MethodState.Password = Args[ArgIndex];
                        break;
                    case 4:
                        _MethodState.AdditionalLoginArgumentsXml = Args[ArgIndex];
                        break;
                    case 5:
                        _MethodState.RequestFileName = Args[ArgIndex];
                        Console.WriteLine("RequestFileName: '" + _MethodState.RequestFileName + "'");
                        Log("RequestFileName: '" + _MethodState.RequestFileName + "'");
                        break;
                    case 6:
                        _MethodState.ExMapDir = Args[ArgIndex];
                        Console.WriteLine("ExMapDir: '" + _MethodState.ExMapDir + "'");
                        Log("ExMapDir: '" + _MethodState.ExMapDir + "'");
                        break;
                    case 7:
                        _MethodState.Debug = Args[ArgIndex];
                        Console.WriteLine("Debug: '" + _MethodState.Debug + "'");
                        Log("Debug: '" + _MethodState.Debug + "'");
                        break;
                    case 8:
                        // TryParse writes 0 when the text is not an integer, so a bad trace level
                        // or node limit becomes 0 rather than an error.
                        int DebugTraceLevel = 0;
                        Int32.TryParse(Args[ArgIndex], out DebugTraceLevel);
                        _MethodState.DebugTraceLevel = DebugTraceLevel;

                        Console.WriteLine("DebugTraceLevel: '" + _MethodState.DebugTraceLevel.ToString() + "'");
                        Log("DebugTraceLevel: '" + _MethodState.DebugTraceLevel.ToString() + "'");
                        break;
                    case 9:
                        _MethodState.AsyncCall = Args[ArgIndex];
                        Console.WriteLine("AsyncCall: '" + _MethodState.AsyncCall + "'");
                        Log("AsyncCall: '" + _MethodState.AsyncCall + "'");
                        break;
                    case 10:
                        int MaxNumberOfNodes = 0;
                        Int32.TryParse(Args[ArgIndex], out MaxNumberOfNodes);
                        _MethodState.MaxNumberOfNodes = MaxNumberOfNodes;

                        Console.WriteLine("MaxNumberOfNodes: '" + _MethodState.MaxNumberOfNodes.ToString() + "'");
                        Log("MaxNumberOfNodes: '" + _MethodState.MaxNumberOfNodes.ToString() + "'");
                        break;
                    case 11:
                        int NumberOfParallelRequests = 1;
                        Int32.TryParse(Args[ArgIndex], out NumberOfParallelRequests);
                        _MethodState.NumberOfParallelRequests = NumberOfParallelRequests;

                        Console.WriteLine("NumberOfParallelRequests: '" + _MethodState.NumberOfParallelRequests.ToString() + "'");
                        Log("NumberOfParallelRequests: '" + _MethodState.NumberOfParallelRequests.ToString() + "'");
                        break;
                    case 12:
                        // ParamsStr is printed to the console under the label AdditionalInfoStr
                        // but not written to the log.
                        _MethodState.ParamsStr = Args[ArgIndex];
                        Console.WriteLine("AdditionalInfoStr: '" + _MethodState.ParamsStr + "'");
                        break;
                    default:
                        break;
                }
            }

            _InfoStr = InfoStr;
        }

        public void Execute()
        {
            // This line, including the whole state's ToString, is written before the early return,
            // so it also appears when the argument check failed.
            Log("SoapClientAction.Execute -> action:'" + _ActionName + "' / '" + _MethodState.ToString() + "'");

            if (_Result != 0)
            {
                Log("SoapClientAction.Execute -> _Result is '" + _Result + "', returning !");
                return;
            }

            // A log directory is set when the debug argument is exactly "true" or the variable
            // NORDELIX_SOAPCLIENT_DEBUG is "ON"; otherwise it is empty.
            _MethodState.LogDirectory = (_MethodState.Debug == "true" || "ON" == Environment.GetEnvironmentVariable("NORDELIX_SOAPCLIENT_DEBUG")) ? _MethodState.ExMapDir : string.Empty;
            _MethodState.MethodName = "ValriTor.NordelixArasSoapClient.SoapClient.Execute";
            // The state's Result starts at -1 before the call, while _Result takes whatever
            // Client.Execute returns.
            _MethodState.Result = -1;

            // One client serves both the main call and any shutdown request below, and is disposed
            // when the block ends.
            using (NordelixClient Client = new NordelixClient())
            {
                try
                {
                    Console.WriteLine("SoapClientAction.Execute -> before sc.Execute");
                    Log("SoapClientAction.Execute -> before sc.Execute");

                    // Unlike Main's -exit path, this call passes null instead of a derived pipe
                    // name.
                    _Result = Client.Execute(_MethodState, null);

                    Console.WriteLine("SoapClientAction.Execute -> after sc.Execute");
                    Log("SoapClientAction.Execute -> after sc.Execute");
                }
                catch (Exception Ex)
                {
                    // The value -20 marks an exception from this call. Because it is not -2, it
                    // triggers the shutdown below only when the action is Logout.
                    _Result = -20;

                    Console.WriteLine("SoapClientAction.Execute -> sc.Execute returns exception '" + Ex.Message + "' (1/2)");
                    Log("SoapClientAction.Execute -> sc.Execute returns exception '" + Ex.Message + "' (1/2)");
                    Console.WriteLine("SoapClientAction.Execute -> stack trace:" + Ex.StackTrace);
                    Log("SoapClientAction.Execute -> stack trace:" + Ex.StackTrace);
                }

                // Logout, a -2 result or a refused Login shuts the service down; an exception from
                // the shutdown call is logged and leaves the result as it is.
                if (_MethodState.Action == "Logout" || _Result == -2 || (_MethodState.Action == "Login" && _Result == 2))
                {
                    try
                    {
                        // The return value is discarded, so _Result keeps the outcome of the main
                        // call.
                        Client.Execute(new NordelixIpcServerShutdown(), null);
                    }
                    catch (Exception Ex)
                    {
                        Console.WriteLine("SoapClientAction.Execute -> sc.Execute returns exception '" + Ex.Message + "' (2/2)");
                        Log("SoapClientAction.Execute -> sc.Execute returns exception '" + Ex.Message + "' (2/2)");
                        Console.WriteLine("SoapClientAction.Execute -> stack trace:" + Ex.StackTrace);
                        Log("SoapClientAction.Execute -> stack trace:" + Ex.StackTrace);
                    }
                }
            }

            Console.WriteLine("SoapClientAction.Execute end");
            Log("SoapClientAction.Execute end");
        }

        /// <summary>
        /// Meaningful only after Execute has finished; Main calls it after Join.
        /// </summary>
        public int ReturnResult()
        {
            return _Result;
        }

        /// <summary>
        /// Uses the same three-line entry format as SoapClient.Log, but writes only to the
        /// call-thread log.
        /// </summary>
        private void Log(string LogStr)
        {
            if (_Log != null)
            {
                _Log.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), true);
                _Log.WriteLine(LogStr, true);
                _Log.WriteLine("", true);
            }
        }
    }
}
