/*
 * Declares the COM-visible contracts for a checkout manager. One incoming interface offers lock, a
 * blocking download and an asynchronous download with cancel, pause and resume. An outgoing event
 * interface reports download completion and progress, and two more dispatch interfaces describe
 * the event argument objects. Every interface is late-bound through IDispatch and carries a fixed
 * GUID that COM clients use to identify it.
 */
using System.Collections;
using System.Runtime.InteropServices;

namespace Aras.IOME {
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.Guid("95C09130-4D50-4080-BFBF-9C05D06AF70D")]
    public interface ICheckoutManagerComEvents {
        /// <summary>
        /// Explicit DispIds fix the number each event is dispatched under, so changing one breaks
        /// clients that bound to the old value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(((int)(1610743808)))]
        void DownloadFilesCompleted(object sender, DownloadFilesCompletedEventArgs e);

        [System.Runtime.InteropServices.DispId(((int)(1610743809)))]
        void DownloadFilesProgressChanged(object sender, DownloadFilesProgressChangedEventArgs e);

        [System.Runtime.InteropServices.DispId(((int)(1610743810)))]
        void DownloadFileCompleted(object sender, DownloadFileCompletedEventArgs e);
    }

    #region [interfaces] 
    /// <summary>
    /// The interface for the Innovator CheckoutManager class.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("BF15F636-B54B-4EAA-82EC-67E25740829E")]
    public interface ICheckoutManagerComIncoming
    {
        Aras.LORDEREL.Item Lock();
        /// <summary>
        /// Takes the same arguments as DownloadFilesAsync but returns a Hashtable directly, the
        /// same type the completed-event arguments expose as Result.
        /// </summary>
        Hashtable DownloadFiles(string target_dir, int number_of_threads);

        void DownloadFilesAsync(string target_dir, int number_of_threads);
        /// <summary>
        /// Cancel, pause and resume take no arguments, so a caller has no way to name which
        /// asynchronous download it means.
        /// </summary>
        void DownloadFilesCancelAsync();
        void DownloadFilesPauseAsync();
        void DownloadFilesResumeAsync();
    }

    /// <summary>
    /// The interface for checkout DownloadFilesCompleted event.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("4C8F3136-05AB-4C0D-9782-C99056C59E9B")]
    public interface IDownloadFilesCompletedComIncoming
    {
         Hashtable Result { get; }
         System.Exception Error { get; }
         bool Cancelled { get; }
         object UserState { get; }
    }

    /// <summary>
    /// The interface for checkout DownloadFilesProgressChanged event.
    /// </summary>
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.Guid("3F7F4FC4-F56F-43BA-BD5D-48A96E2E74C8")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface IDownloadFilesProgressChangedComIncoming
    {
         /// <summary>
         /// Progress reaches COM clients only as a percentage plus the caller's user state.
         /// </summary>
         int ProgressPercentage { get; }
         object UserState { get; }
    }
    #endregion
}
