/*
 * Takes exactly two arguments and prints three time zone lookups: the IANA name for the first, the
 * Windows name for the second, and the Windows zone ids for the second. It then reports the
 * WebView2 check, returning 1 for a wrong argument count and 0 after both steps.
 */
using Aras.Client.Core;
using Aras.Tools.WebView;
using System;
using System.Linq;

namespace LibraryExample
{
    /// <summary>
    /// The libraries' example: maps a Windows and an IANA time zone name with TimeZoneMapping, then
    /// checks WebView2 with WebViewValidator. Run it from its build folder.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("Usage: LibraryExample.exe <Windows time zone name> <IANA time zone name>");
                return 1;
            }

            var mapping = new TimeZoneMapping(new TimeZoneMapping.TimeZoneInfoProvider());
            Console.WriteLine("IANA name of {0}: {1}", args[0], mapping.GetOlsonTimeZone(args[0]));
            Console.WriteLine("Windows name of {0}: {1}", args[1], mapping.GetWindowsTimeZone(args[1]));
            // InputType.Iana makes args[1] be read as an IANA name; if no zone matches, the line
            // below prints nothing after the colon.
            var zones = mapping.GetWindowsTimeZones(args[1], TimeZoneMapping.InputType.Iana, null, null);
            Console.WriteLine("Time zones for {0}: {1}", args[1], string.Join(", ", zones.Select(zone => zone.Id)));

            try
            {
                WebViewValidator.ValidateWebView2Readiness();
                Console.WriteLine("WebView2 is ready");
            }
            catch (WebView2NotReadyException ex)
            {
                Console.WriteLine("WebView2 is not ready: {0}", ex.Message);
            }
            return 0;
        }
    }
}
