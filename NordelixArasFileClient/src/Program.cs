/*
 * Parses positional command-line arguments into a file-client call state, echoes most of them to
 * the console, and hands the state to the inherited Execute of a disposable FileClient instance.
 * Arguments map to call-state fields by position: the first fifteen are required, the sixteenth
 * and seventeenth are optional, and any further ones are ignored. The process exit code is 1 when
 * too few arguments arrive, -20 when Execute throws, and otherwise whatever Execute returns.
 */
using System;
using ValriTor;
using CommonFileClient = ValriTor.NordelixArasFileClient.FileClient;

namespace NordelixArasFileClient {
    internal class FileClient : NordelixClient {
        private static int Main(string[] Args) {
            CommonFileClient.FileClientCallState callState = new CommonFileClient.FileClientCallState();

            int count = Args.Length;

            Console.WriteLine("Size:'" + count + "'");

            // Only a lower bound is checked: with 14 arguments this returns 1 before any field is
            // set, while 15, 16 or 17 arguments all pass and fill that many fields.
            if (count < 15) {
                Console.WriteLine("Error: Number of passed arguments is " + count + ", expected 15 !");

                return 1;
            }

            // Walking by index lets the switch bind each position to one field; indices 15 and 16
            // are reached only when those extra arguments are given, and any index above 16
            // matches no case and is skipped.
            for (int i = 0; i < Args.Length; i++) {
                switch (i) {
                    case 0:
                        callState.Action = Args[i];
                        Console.WriteLine("Action:'" + callState.Action + "'.");
                        break;
                    case 1:
                        callState.ExMapDir = Args[i];
                        Console.WriteLine("ExMapDir:'" + callState.ExMapDir + "'.");
                        break;
                    case 2:
                        callState.FileListFile = Args[i];
                        Console.WriteLine("FileListFile:'" + callState.FileListFile + "'");
                        break;
                    case 3:
                        callState.User = Args[i];
                        Console.WriteLine("User:'" + callState.User + "'");
                        break;
                    // The password is the only argument stored without being written to the
                    // console.
                    case 4:
                        callState.Password = Args[i];
                        break;
                    case 5:
                        callState.AdditionalLoginArgumentsXml = Args[i];
                        Console.WriteLine("AdditionalLoginArgumentsXml:'" + callState.AdditionalLoginArgumentsXml + "'.");
                        break;
                    case 6:
                        callState.SoapTargetUrl = Args[i];
                        Console.WriteLine("ConnectionString:'" + callState.SoapTargetUrl + "'.");
                        break;
                    case 7:
                        callState.ShowDebugDialogs = Args[i];
                        Console.WriteLine("ShowDebugDialogs:'" + callState.ShowDebugDialogs + "'.");
                        break;
                    case 8:
                        callState.Debug = Args[i];
                        Console.WriteLine("Debug:'" + callState.Debug + "'.");
                        break;
                    case 9:
                        callState.CftMode = Args[i];
                        Console.WriteLine("CftMode:'" + callState.CftMode + "'.");
                        break;
                    case 10:
                        callState.IsFcsEnabled = Args[i];
                        Console.WriteLine("IsFcsEnabled :'" + callState.IsFcsEnabled + "'.");
                        break;
                    case 11:
                        callState.VersionObjectCheckInMode = Args[i];
                        Console.WriteLine("VersionObjectCheckInMode:'" + callState.VersionObjectCheckInMode + "'.");
                        break;
                    case 12:
                        callState.CheckInOutFormat = Args[i];
                        Console.WriteLine("CheckInOutFormat:'" + callState.CheckInOutFormat + "'.");
                        break;
                    case 13:
                        callState.ExternalAuthentication = Args[i];
                        Console.WriteLine("ExternalAuthentication:'" + callState.ExternalAuthentication + "'.");
                        break;
                    case 14:
                        callState.CatiaFileClass = Args[i];
                        Console.WriteLine("CatiaFileClass:'" + callState.CatiaFileClass + "'.");
                        break;
                    case 15:
                        callState.CreateThumbnailsTypes = Args[i];
                        Console.WriteLine("CreateThumbnailsTypes:'" + callState.CreateThumbnailsTypes + "'.");
                        break;
                    case 16:
                        callState.CatiaVersion = Args[i];
                        Console.WriteLine("CatiaVersion:'" + callState.CatiaVersion + "'.");
                        break;
                }
            }

            // The log directory is derived from the debug flag by exact string comparison: "true"
            // reuses ExMapDir, while "True" or "1" leaves it empty.
            callState.LogDirectory = callState.Debug == "true"
                                                       ? callState.ExMapDir
                                                       : String.Empty;

            // The shared Execute routine is passed as a delegate in the call state, so the
            // inherited Execute on this instance runs it through NordelixClient.
            callState.Method = new NordelixMethodCallState.NordelixMethod(CommonFileClient.Execute);
            // Result starts at -1 before Execute runs, so the state carries that value unless the
            // call replaces it.
            callState.Result = -1;

            // The using block disposes the client on every return, including the -20 path from the
            // catch.
            using (FileClient instance = new FileClient()) {
                try {
                    return instance.Execute(callState);
                }
                catch (Exception) {
                    // Any exception escaping Execute is swallowed and reported only through this
                    // exit code; nothing about it is printed.
                    return -20;
                }
            }
        }
    }
}
