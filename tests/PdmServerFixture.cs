/*
 * Starts the PDM server program under mono on a free loopback port and waits for its first line of
 * output before tests run. Tests get its URL and logged-in Innovator sessions from it; xUnit
 * disposes it after the class, which kills the process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Aras.LORDEREL;

namespace Backend.Tests
{
    /// <summary>
    /// Starts the PDM server stand-in (stubs/PdmServer) on a free port of 127.0.0.1.
    /// </summary>
    public sealed class PdmServerFixture : IDisposable
    {
        public const string Database = "NordelixTest";
        public const string VaultId = "67BBB9204FE84A8981ED8313049BA06C";
        public const string OsUserId = "C3E6A8B0D2F4581CAE3B5D7F9A1C2E4B";

        private readonly Process Server;

        public PdmServerFixture()
        {
            // Port 0 lets the system pick a free port; the listener is stopped again so the server
            // can bind that port.
            var Listener = new TcpListener(IPAddress.Loopback, 0);
            Listener.Start();
            int Port = ((IPEndPoint)Listener.LocalEndpoint).Port;
            Listener.Stop();
            Url = "http://127.0.0.1:" + Port;
            string Exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PdmServer.exe");
            Server = Process.Start(new ProcessStartInfo("mono", "\"" + Exe + "\" " + Port) { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the server writes a line or closes its output, and that line is taken
            // as the sign that it is ready.
            Server.StandardOutput.ReadLine();
        }

        public string Url { get; }

        public Innovator Login(string User = "alice", string Password = "alice-secret")
        {
            HttpServerConnection Connection = LorderelFactory.CreateHttpServerConnection(Url, Database, User, Password);
            Item Result = Connection.Login();
            // A failed login throws with the server's error text instead of handing out an
            // Innovator that can't work.
            if (Result.isError())
            {
                throw new InvalidOperationException(Result.getErrorString());
            }
            return LorderelFactory.CreateInnovator(Connection);
        }

        public void Dispose()
        {
            // Kill on a process that has already ended throws, hence the check.
            if (!Server.HasExited)
            {
                Server.Kill();
            }
            Server.Dispose();
        }
    }
}
