/*
 * Tests of the request client. A run sends the request file to the server, writes
 * NORDELIX<Action>Response.xml into the folder and leaves a background process, found through the
 * folder's pipe name, that later runs from the same folder reuse. The tests check exit codes,
 * response and log content, and that the background process starts, stays and stops per folder. A
 * failing request, a failed login and a response file that can't be written all end with exit 2.
 */
using System.IO;
using System.Threading;
using Xunit;

namespace Backend.Tests
{
    public class SoapClientTests : IClassFixture<PdmServerFixture>
    {
        /// <summary>
        /// Asks for one User record; a good answer holds the same login_name.
        /// </summary>
        private const string Request = "<Item type='User' action='get'><login_name>alice</login_name></Item>";

        private readonly PdmServerFixture Server;

        public SoapClientTests(PdmServerFixture Server)
        {
            this.Server = Server;
        }

        /// <summary>
        /// The background process ends some time after the request, so this polls up to 50 times at
        /// 100 ms, about five seconds, and then requires it gone.
        /// </summary>
        private static void WaitUntilStopped(ExchangeFolder Folder)
        {
            for (int Tries = 0; Tries < 50 && Folder.BackgroundProcessId() != 0; Tries++)
            {
                Thread.Sleep(100);
            }
            Assert.Equal(0, Folder.BackgroundProcessId());
        }

        [Fact]
        public void SendsTheRequestFileAndReusesTheSession()
        {
            using (var Folder = new ExchangeFolder())
            {
                File.WriteAllText(Folder.File("request.xml"), Request);

                Assert.Equal(0, Folder.RunSoapClient(Server.Url, "GetUser", "request.xml"));
                Assert.Contains("<login_name>alice</login_name>", Folder.Read("NORDELIXGetUserResponse.xml"));
                Assert.StartsWith("<?xml version=\"1.0\" encoding=\"UTF-8\"?><Item type=\"User\"", Folder.Read("NORDELIXGetUserResponse.xml"));
                int BackgroundProcess = Folder.BackgroundProcessId();
                Assert.NotEqual(0, BackgroundProcess);

                File.WriteAllText(Folder.File("request.xml"), "<Item type='User' action='get'><login_name>nobody</login_name></Item>");
                // A user that doesn't exist gives exit 2 and a fault code in the response file.
                Assert.Equal(2, Folder.RunSoapClient(Server.Url, "GetNobody", "request.xml"));
                Assert.Contains("<soapFaultCode>0</soapFaultCode>", Folder.Read("NORDELIXGetNobodyResponse.xml"));
                // The same process id after the second run shows the session was reused and not
                // started again.
                Assert.Equal(BackgroundProcess, Folder.BackgroundProcessId());
                Assert.Contains("reusing session", Folder.Read("NordelixSoapClientLog.txt"));

                // A response file that can't be written is no success.
                File.WriteAllText(Folder.File("request.xml"), Request);
                // A folder with the response file's name takes its place, so writing the file
                // fails.
                Directory.CreateDirectory(Folder.File("NORDELIXBlockedResponse.xml"));
                Assert.Equal(2, Folder.RunSoapClient(Server.Url, "Blocked", "request.xml"));
            }
        }

        [Fact]
        public void LoginAndLogoutStartAndStopTheBackgroundProcess()
        {
            using (var Folder = new ExchangeFolder())
            {
                File.WriteAllText(Folder.File("request.xml"), Request);

                // A failed login exits with 2 and must leave no background process.
                Assert.Equal(2, Folder.RunSoapClient(Server.Url, "Login", "request.xml", "wrong"));
                Assert.Contains("Authentication failed for alice", Folder.Read("NORDELIXLoginResponse.xml"));
                WaitUntilStopped(Folder);

                Assert.Equal(0, Folder.RunSoapClient(Server.Url, "Login", "request.xml"));
                Assert.Contains("<login_name>alice</login_name>", Folder.Read("NORDELIXLoginResponse.xml"));
                Assert.NotEqual(0, Folder.BackgroundProcessId());

                // Logout exits 0 and, unlike an error, stops the background process.
                Assert.Equal(0, Folder.RunSoapClient(Server.Url, "Logout", "request.xml"));
                WaitUntilStopped(Folder);
                Assert.Contains("NordelixSession.Logout", Folder.Read("NordelixSoapClientLog.txt"));
            }
        }

        [Fact]
        public void ExitStopsTheBackgroundProcessOfTheFolder()
        {
            using (var Folder = new ExchangeFolder())
            using (var Other = new ExchangeFolder())
            {
                File.WriteAllText(Folder.File("request.xml"), Request);
                File.WriteAllText(Other.File("request.xml"), Request);
                // Each folder gets its own background process, since the pipe name comes from the
                // folder path.
                Assert.Equal(0, Folder.RunSoapClient(Server.Url, "GetUser", "request.xml"));
                Assert.Equal(0, Other.RunSoapClient(Server.Url, "GetUser", "request.xml"));

                Assert.Equal(0, ExchangeFolder.Run("NordelixArasSoapClient.exe", "-exit", Folder.Path));
                WaitUntilStopped(Folder);
                // -exit for one folder must not stop the other folder's process.
                Assert.NotEqual(0, Other.BackgroundProcessId());

                // A second -exit, with no process left to reach, still exits 0.
                Assert.Equal(0, ExchangeFolder.Run("NordelixArasSoapClient.exe", "-exit", Folder.Path));
            }
        }

        [Fact]
        public void RejectsTooFewArguments()
        {
            using (var Folder = new ExchangeFolder())
            {
                // Eight arguments after the program are too few and give exit 1, while only two
                // give 255; neither may start a background process.
                Assert.Equal(1, ExchangeFolder.Run("NordelixArasSoapClient.exe", "Login", Server.Url, "alice", "alice-secret", ExchangeFolder.LoginXml, "request.xml", Folder.Path, "true"));
                Assert.Equal(255, ExchangeFolder.Run("NordelixArasSoapClient.exe", "Login", Server.Url));
                Assert.Equal(0, Folder.BackgroundProcessId());
            }
        }

        [Fact]
        public void ValriTorNeedsAPipeName()
        {
            // Run with no arguments, so no pipe name, it exits with 3.
            Assert.Equal(3, ExchangeFolder.Run("ValriTor.exe"));
        }
    }
}
