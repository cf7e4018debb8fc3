/*
 * Declares the late-bound COM interface that unmanaged clients use to reach the Innovator server:
 * running named actions over free-threaded MSXML documents, reading user, database and license
 * details, and resolving file ids to URLs.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using MSXML2;

namespace Aras.LORDEREL
{
    #region [interfaces]
    /// <summary>
    /// The interface for the Open Access to the Innovator Server via Common Object Model.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("D25980E5-3AB6-4030-89CE-67A853C9C4F2")]
    public interface IServerConnectionComIncoming
    {
        /// <summary>
        /// The method returns nothing, so any reply has to come back through the documents passed
        /// in.
        /// </summary>
        void CallAction(string actionName, [MarshalAs(UnmanagedType.Interface)] FreeThreadedDOMDocumentClass inDOM, [MarshalAs(UnmanagedType.Interface)] FreeThreadedDOMDocumentClass outDOM);
        string getUserID();
        string GetDatabaseName();
        string[] GetDatabases();
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1055:UriReturnValuesShouldNotBeStrings")]
        string getFileUrl(string fileId, UrlType type);
        /// <summary>
        /// Takes and returns untyped ArrayLists, so the signature does not fix the element types.
        /// </summary>
        System.Collections.ArrayList getFileUrls(System.Collections.ArrayList fileIds, UrlType type);
        string GetLicenseInfo(string issuer, string addon_name);
    }
    #endregion
}
