/*
 * Before WebView2 is used, checks that its managed and native loader DLLs exist and that a
 * WebView2 Runtime is installed. It throws WebView2NotReadyException at the first failing check.
 * File checks run first, so a missing-file message lists every absent path at once.
 */
using Microsoft.Web.WebView2.Core;
using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Aras.Tools.WebView
{
    public static class WebViewValidator
    {
        /// <summary>
        /// Path.GetFullPath resolves these relative paths against the process's current directory,
        /// not the executable's folder. All three loader architectures are required, whatever the
        /// running one.
        /// </summary>
        private static readonly string[] requiredAssembliesRelativePaths = new string[]
        {        
            "Microsoft.Web.WebView2.Wpf.dll",
            "Microsoft.Web.WebView2.WinForms.dll",
            "Microsoft.Web.WebView2.Core.dll",
            "runtimes\\win-arm64\\native\\WebView2Loader.dll",
            "runtimes\\win-x64\\native\\WebView2Loader.dll",
            "runtimes\\win-x86\\native\\WebView2Loader.dll",
        };

        public static void ValidateWebView2Readiness()
        {
            var missingAssemblies = GetMissingWebViewAssemblies();
            
            if (missingAssemblies.Any())
            {
                var message = string.Format(
                    CultureInfo.InvariantCulture,
                    "Assemblies needed for WebView2 are missing:{0}{1}", 
                    Environment.NewLine, 
                    string.Join(Environment.NewLine, missingAssemblies));
                throw new WebView2NotReadyException(message);
            }
            
            if (!IsWebView2Installed())
            {
                throw new WebView2NotReadyException("WebView2 Runtime is not installed");
            }
        }

        private static bool IsWebView2Installed()
        {
            try
            {
                // The version string is discarded; only whether the call throws
                // WebView2RuntimeNotFoundException matters. Any other exception propagates to the
                // caller.
                CoreWebView2Environment.GetAvailableBrowserVersionString();
                return true;
            }
            catch (WebView2RuntimeNotFoundException)
            {
                return false;
            }
        }

        private static string[] GetMissingWebViewAssemblies()
        {
            return requiredAssembliesRelativePaths
                .Select(path => Path.GetFullPath(path))
                .Where(path => !File.Exists(path)).ToArray();
        }
    }
}
