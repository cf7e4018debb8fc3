using System;
using System.IO;
using Aras.Tools.SolutionUpgrade.Import;
using Aras.Tools.WebView;
using Xunit;

namespace Backend.Tests
{
    public class ResourceManagerTests
    {
        [Fact]
        public void GetsMessagesWithAndWithoutArguments()
        {
            var Resources = ResourceManager.ResourceManagerInstance;
            Assert.Same(Resources, ResourceManager.ResourceManagerInstance);
            Assert.Equal("Login successfully", Resources.GetMessage("LoginSuccessfully"));
            Assert.Equal("Login :{0}", Resources.GetMessage("LoginName"));
            Assert.Equal("Login :alice", Resources.GetMessage("LoginName", "alice"));
            Assert.Null(Resources.GetMessage("NoSuchKey"));
            Assert.Null(Resources.GetMessage("NoSuchKey", "alice"));
            // One argument is too few for the placeholders of this message, so FormatException is
            // thrown.
            Assert.Throws<FormatException>(() => Resources.GetMessage("ErrorMessageStringDetailCode", "one"));
        }
    }

    /// <summary>
    /// Tests in the Environment collection do not run in parallel, because they change the
    /// process-wide current directory and environment variables.
    /// </summary>
    [Collection("Environment")]
    public class WebViewValidatorTests
    {
        private static void InFolder(string Folder, Action Check)
        {
            // The current directory is process-wide, so it is restored in finally even when the
            // check fails.
            string Previous = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Folder;
            try { Check(); }
            finally { Environment.CurrentDirectory = Previous; }
        }

        [Fact]
        public void ListsMissingFiles()
        {
            // A fresh empty folder holds none of the WebView2 assemblies.
            string Empty = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            InFolder(Empty, () =>
            {
                var Error = Assert.Throws<WebView2NotReadyException>(() => WebViewValidator.ValidateWebView2Readiness());
                Assert.StartsWith("Assemblies needed for WebView2 are missing:", Error.Message);
                Assert.Contains("Microsoft.Web.WebView2.Core.dll", Error.Message);
                Assert.Contains("win-x86", Error.Message);
            });
        }

        [Fact]
        public void ChecksTheRuntimeWhenTheFilesArePresent()
        {
            string Folder = AppDomain.CurrentDomain.BaseDirectory;
            // Pointing WEBVIEW2_BROWSER_EXECUTABLE_FOLDER at this folder is enough for the
            // readiness check to pass once the assemblies are present.
            string Runtime = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "FixedVersionRuntime.120.0.1")).FullName;
            try
            {
                InFolder(Folder, () =>
                {
                    Environment.SetEnvironmentVariable("WEBVIEW2_BROWSER_EXECUTABLE_FOLDER", null);
                    var Error = Assert.Throws<WebView2NotReadyException>(() => WebViewValidator.ValidateWebView2Readiness());
                    Assert.Equal("WebView2 Runtime is not installed", Error.Message);

                    Environment.SetEnvironmentVariable("WEBVIEW2_BROWSER_EXECUTABLE_FOLDER", Runtime);
                    WebViewValidator.ValidateWebView2Readiness();
                });
            }
            finally
            {
                // Cleared even on failure, because the variable outlives this test.
                Environment.SetEnvironmentVariable("WEBVIEW2_BROWSER_EXECUTABLE_FOLDER", null);
            }
        }
    }
}
