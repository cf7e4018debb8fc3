using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using ValriTor.IPC;
using ValriTor.NordelixArasFileClient;

namespace Backend.Tests
{
    /// <summary>
    /// A user's exchange folder, and the programs run on it as the CAD integration runs them. The
    /// background process of the folder is stopped at the end with the request client's -exit.
    /// </summary>
    public sealed class ExchangeFolder : IDisposable
    {
        public const string LoginXml = "<function><o><a name='LoginDatabase'>" + PdmServerFixture.Database + "</a></o></function>";

        public ExchangeFolder()
        {
            Path = Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "exmap-" + Guid.NewGuid().ToString("N"))).FullName;
        }

        public string Path { get; }

        public string File(string Name)
        {
            return System.IO.Path.Combine(Path, Name);
        }

        public static int Run(string Program, params string[] Args)
        {
            string Exe = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Program);
            var Info = new ProcessStartInfo("mono", "\"" + Exe + "\" " + string.Join(" ", Args.Select(Arg => "\"" + Arg + "\""))) { UseShellExecute = false };
            using (Process Started = Process.Start(Info))
            {
                if (!Started.WaitForExit(120000))
                {
                    Started.Kill();
                    throw new TimeoutException(Program + " did not end.");
                }
                return Started.ExitCode;
            }
        }

        /// <summary>
        /// The file client with its 17 arguments.
        /// </summary>
        public int RunFileClient(string Url, string Action, string ListFile, string CheckInOutFormat = "version|b|c|d|e|f|g|h", string Password = "alice-secret")
        {
            return Run("NordelixArasFileClient.exe", Action, Path, ListFile, "alice", Password, LoginXml, Url, "false", "true", "0", "false", "0", CheckInOutFormat, "false", "CAD", ".CATPart|.CATDrawing", "V5-6R2020");
        }

        /// <summary>
        /// The request client with its 13 arguments.
        /// </summary>
        public int RunSoapClient(string Url, string Action, string RequestFile, string Password = "alice-secret")
        {
            return Run("NordelixArasSoapClient.exe", Action, Url, "alice", Password, LoginXml, RequestFile, Path, "true", "0", "false", "0", "1", "");
        }

        public string Read(string Name)
        {
            return System.IO.File.ReadAllText(File(Name));
        }

        /// <summary>
        /// The id of the running background process whose pipe belongs to this folder, or 0.
        /// </summary>
        public int BackgroundProcessId()
        {
            string PipeName = new IpcClient().GeneratePipeName(new FileClient.FileClientCallState { ExMapDir = Path });
            foreach (string Folder in Directory.GetDirectories("/proc"))
            {
                string CommandLine;
                try { CommandLine = System.IO.File.ReadAllText(System.IO.Path.Combine(Folder, "cmdline")); }
                catch (Exception) { continue; }
                if (CommandLine.Contains("ValriTor.exe") && CommandLine.Contains(PipeName) && int.TryParse(System.IO.Path.GetFileName(Folder), out int Id))
                {
                    return Id;
                }
            }
            return 0;
        }

        /// <summary>
        /// -exit reaches the process only while its pipe listens, so it is sent again while the
        /// process runs; one that still runs then is killed.
        /// </summary>
        public void Dispose()
        {
            for (int Tries = 0; Tries < 30 && (Tries == 0 || BackgroundProcessId() != 0); Tries++)
            {
                if (Tries % 10 == 0)
                {
                    Run("NordelixArasSoapClient.exe", "-exit", Path);
                }
                Thread.Sleep(100);
            }
            int Left = BackgroundProcessId();
            if (Left != 0)
            {
                Process.GetProcessById(Left).Kill();
            }
        }
    }
}
