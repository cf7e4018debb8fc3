/*
 * Starts the client process. With "-exit" and a directory, it asks the service to shut down,
 * reaching it through a pipe name hashed from that directory. Otherwise it opens optional debug
 * logs, hands every argument to SoapClientAction, runs that action's Execute on a worker thread
 * and returns its result as the exit code. Main owns both log writers and flushes and disposes
 * them only after joining the worker, so the worker's writes to the call-thread log all happen
 * while it is open.
 */
using System.Security.Cryptography;
using System.Text;
using NordelixArasCommon;
using ValriTor;

namespace NordelixArasSoapClient
{
    internal class SoapClient
    {
        /// <summary>
        /// Both Main's exit path and, presumably, the service derive the pipe name from the
        /// exchange directory, so both must hash the same text. An example is "NORDELIX_" plus 32 hex
        /// digits from the 16-byte MD5. A missing directory falls back to the fixed text, so every
        /// missing directory gives the same name. Upper-casing the full path makes spellings that
        /// differ only in case match.
        /// </summary>
        private static string GeneratePipeName(string ExMapDir)
        {
            string Info = "STATIC VALUE";
            DirectoryInfo DirInfo = new DirectoryInfo(ExMapDir);

            if (DirInfo.Exists)
            {
                Info = DirInfo.FullName.ToUpperInvariant();
            }

            // The hash is taken over the Encoding.Default bytes of the text, so the same path
            // encoded another way would give a different name.
            byte[] DirHashValue = MD5.Create().ComputeHash(Encoding.Default.GetBytes(Info));

            // The capacity is exact: 9 prefix characters plus two hex digits per hash byte, 9 + 16
            // * 2 = 41.
            var Builder = new StringBuilder("NORDELIX_".Length + (DirHashValue.Length * 2));
            Builder.Append("NORDELIX_");
            foreach (byte Item in DirHashValue)
            {
                // X2 pads each byte to two upper-case digits, so a byte of 10 becomes "0A" and the
                // name length stays fixed.
                Builder.AppendFormat("{0:X2}", Item);
            }

            return Builder.ToString();
        }

        static int Main(string[] Args)
        {
            // Args ARE case sensitive !
            if (Args.Length == 2 && Args[0] == "-exit")
            {
                using (NordelixClient Client = new NordelixClient())
                {
                    try
                    {
                        // An empty or malformed directory makes DirectoryInfo throw. The empty
                        // catch absorbs that, and any failure of the shutdown call, so such
                        // failures still end in a return of 0.
                        string PipeServerName = GeneratePipeName(Args[1]);
                        Client.Execute(new NordelixIpcServerShutdown(), PipeServerName);
                    }
                    catch (Exception)
                    {
                    }
                }
                return 0;
            }
            else if (Args.Length < 8)
            {
                return -1;
            }

            string Action;
            string DebugFlag;
            string LogFilePath;
            TempFileWriter? MainThreadLog = null;
            string PdmCallThreadLogFilePath;
            TempFileWriter? PdmCallThreadLog = null;

            int Result;

            Action = Args[0];
            LogFilePath = Args[6];
            DebugFlag = Args[7];

            // Args[6] is the exchange directory. Both log files go there, joined with a backslash,
            // and FileMode.Append keeps earlier runs' entries.
            LogFilePath = LogFilePath + "\\NordelixSoapClient_MainThread.log";
            MainThreadLog = null;
            // Logging is on only for the exact, case-sensitive text "true". Otherwise the writers
            // stay null and Log ignores every call.
            if (DebugFlag.Equals("true"))
            {
                MainThreadLog = new TempFileWriter(LogFilePath, FileMode.Append, false);
            }

            PdmCallThreadLogFilePath = Args[6] + "\\NordelixSoapClient_PdmCallThread.log";
            PdmCallThreadLog = null;
            if (DebugFlag.Equals("true"))
            {
                PdmCallThreadLog = new TempFileWriter(PdmCallThreadLogFilePath, FileMode.Append, false);
            }

            try
            {
                Log(MainThreadLog, "SoapClient.Main -> (" + Action + ") start");

                SoapClientAction SA = new SoapClientAction(Args, PdmCallThreadLog, "");

                Thread tRunner = new Thread(new ThreadStart(SA.Execute));
                Log(MainThreadLog, "SoapClient.Main -> (" + Action + ") before starting thread");
                tRunner.Start();
                Log(MainThreadLog, "SoapClient.Main -> (" + Action + ") after starting thread");
                // Join blocks Main until Execute has finished, so ReturnResult reads the final
                // value and the logs are still open whenever the worker writes.
                tRunner.Join();
                Log(MainThreadLog, "SoapClient.Main -> (" + Action + ") after joining thread");

                Result = SA.ReturnResult();
                Log(MainThreadLog, "SoapClient.Main -> (" + Action + ") end, result is '" + Result + "'");
                return Result;
            }
            catch (Exception e)
            {
                // After an exception, the finally block closes the logs and Main falls through to
                // return -1.
                Log(MainThreadLog, "SoapClient.Main -> exception:'" + e.Message + "'");
                Log(MainThreadLog, "SoapClient.Main -> exception:'" + e.StackTrace + "'");
            }
            finally
            {
                if (MainThreadLog != null)
                {
                    MainThreadLog.Flush();
                    MainThreadLog.Dispose();
                    MainThreadLog = null;
                }
                if (PdmCallThreadLog != null)
                {
                    PdmCallThreadLog.Flush();
                    PdmCallThreadLog.Dispose();
                    PdmCallThreadLog = null;
                }
            }

            return -1;
        }

        /// <summary>
        /// Each entry is three lines: a millisecond timestamp, the message and a blank separator.
        /// </summary>
        private static void Log(TempFileWriter? TempFileWriterObj, string LogStr)
        {
            if (TempFileWriterObj != null)
            {
                TempFileWriterObj.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), true);
                TempFileWriterObj.WriteLine(LogStr, true);
                TempFileWriterObj.WriteLine("", true);
            }
        }
    }
}
