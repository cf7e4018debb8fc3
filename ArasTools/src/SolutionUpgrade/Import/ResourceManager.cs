/*
 * Looks up user-facing texts by key in a fixed in-memory table and fills those that are composite
 * format strings with arguments. One lazily created instance is shared through
 * ResourceManagerInstance. The table is only read after construction.
 */
using Aras.Tools.SolutionUpgrade.SolutionUpgrade;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Aras.Tools.SolutionUpgrade.Import
{
    class ResourceManager : IResourceManager
    {
        private static ResourceManager resourceManagerInstance;

        /// <summary>
        /// The instance is built on the first read and reused for every later read.
        /// </summary>
        public static ResourceManager ResourceManagerInstance
        {
            get 
            {
                if (resourceManagerInstance == null)
                {
                    resourceManagerInstance = new ResourceManager();
                }
                return resourceManagerInstance; 
            }
        }

        /// <summary>
        /// Entries with {0} to {3} placeholders must be read through the overload taking arguments.
        /// It needs at least one more argument than the highest placeholder index, or string.Format
        /// throws a FormatException.
        /// </summary>
        private readonly Dictionary<string, string> resourceMessages = new Dictionary<string, string>()
        {
            { "ErrorMessage", "       ****ErrorMessage****\r\n{0}\r\n        ******************" },
            { "Error", "Error" },
            { "TargetReleaseFieldCannotBeEmpty", "Target release field can't be empty" },
            { "NOTE", "NOTE" },
            { "AreYouSureYouWantToCloseProgram", "Are you sure you want to close program?" },
            { "Close", "Close" },
            { "ErrorMessageStringDetailCode", "          ****ErrorMessage****\r\nfaultstring: {0}\r\nfaultdetail: {1}\r\nfaultcode: {2}\r\n          *******************" },
            { "ExpandingTheListOfExistingPackages", "Expanding the list of existing packages" },
            { "ErrorMessageStringDetailCodeAMLError", "          ****ErrorMessage****\r\nfaultstring: {0}\r\nfaultdetail: {1}\r\nfaultcode: {2}\r\nfaultAMLError: {3}\r\n          *******************" },
            { "ErrorMessageStringDetailUnableToExpandExistingPackagesInDBCode", "          ****ErrorMessage****\r\nfaultstring:{0}\r\nfaultdetail:{1}Unable to expand existing packages in DB.\r\nfaultcode:{2}\r\n          *******************" },
            { "LoginSuccessfully", "Login successfully" },
            { "LoginName", "Login :{0}" },
            { "ServerName", "Server   :{0}" },
            { "DatabaseName", "Database :{0}" },
            { "UpdatingTheListOfPackagesForTargetDatabase", "Updating the list of Packages for target database " },
            { "ErrorMessageStringDetailUnableToLoginCode", "          ****ErrorMessage****\r\nfaultstring: {0}\r\nfaultdetail:{1} Unable to login.\r\nfaultcode: {2}\r\n          *******************" },
            { "LoginErrors", "Login errors " },
            { "ErrorMessageUnableToInitLogFile", "          ****ErrorMessage****\r\n   {0}Unable to init log file\r\n       *******************" },
            { "AreYouSureYouWantToInterruptTheImport", "Are you sure you want to interrupt the import?" },
            { "Cancel", "Cancel" },
            { "Warning", "Warning" },
        };

        /// <summary>
        /// Returns the raw text with placeholders left unfilled. For an unknown key, TryGetValue
        /// resets result to null, so null is returned rather than the empty string.
        /// </summary>
        public string GetMessage(string key)
        {
            var result = string.Empty;
            resourceMessages.TryGetValue(key, out result);
            return result;
        }

        /// <summary>
        /// Formats with the invariant culture only when the key exists. An unknown key yields null
        /// and the arguments are ignored. Example: GetMessage("LoginName", "admin") gives "Login
        /// :admin".
        /// </summary>
        public string GetMessage(string key, params string[] args)
        {
            var result = string.Empty;
            if (resourceMessages.TryGetValue(key, out result))
            {
                result = string.Format(System.Globalization.CultureInfo.InvariantCulture, result, args);
            }
            return result;
        }
    }
}
