/*
 * Declares the COM-visible, IDispatch-based contracts through which COM clients run a check-in,
 * listen for its upload and check-in events, read completion and progress data, and obtain
 * conflict-detection rules. ICheckinManagerComIncoming is the call side. ICheckinManagerComEvents
 * is the event side, and its DispIds count up from CheckinManagerComEventsInfo.FirstEvent. The
 * completed and progress interfaces expose only read-only properties. Adding an event therefore
 * needs a new offset here and matching changes to EventsNumber and LastEvent.
 */
using System;
using Aras.LORDEREL;
using Aras.IOME.ConflictDetection;

namespace Aras.IOME
{
    /// <summary>
    /// The fixed Guid is this interface's COM identity, so changing it or the member signatures
    /// breaks COM clients already built against it.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("BF8D7CD9-263A-490B-B313-FC43B8B32987")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICheckinManagerComIncoming
    {
        /// <summary>
        /// Returns the resulting Item to the caller. CheckinAsync takes the same thread count but
        /// returns void, so its outcome can reach the caller only through another channel, such as
        /// the CheckinCompleted event.
        /// </summary>
        Item Checkin(Int32 numberOfThreads);

        void CheckinAsync(Int32 numberOfThreads);

        /// <summary>
        /// Cancel, pause and resume take no argument naming an operation, so they can only act on
        /// state held by the implementing manager.
        /// </summary>
        void CheckinCancelAsync();

        void CheckinPauseAsync();

        void CheckinResumeAsync();

        /// <summary>
        /// Takes and returns a non-generic ArrayList, so element types are not checked at compile
        /// time and the caller must supply elements the implementation accepts.
        /// </summary>
        System.Collections.ArrayList CheckForConflicts(System.Collections.ArrayList rulesArray);

        /// <summary>
        /// Returns the concrete ConflictDetectionRuleFactory class rather than
        /// IConflictDetectionRuleFactoryComIncoming.
        /// </summary>
        ConflictDetectionRuleFactory GetConflictDetectionRuleFactory();

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("F76CE528-9265-44CA-82A9-4EF0053A1C5E")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICheckinManagerComEvents
    {
        /// <summary>
        /// Each event's DispId is FirstEvent plus a fixed offset from 0 to 4, which gives
        /// 1610743808 to 1610743812. COM sinks bind by these numbers, so reordering or renumbering
        /// them breaks existing handlers.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)CheckinManagerComEventsInfo.FirstEvent)]
        void UploadFilesCompleted(Object sender, UploadFilesCompletedEventArgs e);

        [System.Runtime.InteropServices.DispId((int)(CheckinManagerComEventsInfo.FirstEvent + 1))]
        void UploadFilesProgressChanged(Object sender, UploadFilesProgressChangedEventArgs e);

        [System.Runtime.InteropServices.DispId((int)(CheckinManagerComEventsInfo.FirstEvent + 2))]
        void UploadFileCompleted(Object sender, UploadFileCompletedEventArgs e);

        [System.Runtime.InteropServices.DispId((int)(CheckinManagerComEventsInfo.FirstEvent + 3))]
        void CheckinCompleted(Object sender, CheckinCompletedEventArgs e);

        [System.Runtime.InteropServices.DispId((int)(CheckinManagerComEventsInfo.FirstEvent + 4))]
        void CheckinProgressChanged(Object sender, CheckinProgressChangedEventArgs e);

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("309F500B-234E-480E-9262-DEA313D2F318")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICheckinCompletedComIncoming
    {
        Item Result
        {
            get;
        }

        Exception Error
        {
            get;
        }

        bool Cancelled
        {
            get;

        }

        object UserState
        {
            get;

        }

    }

    /// <summary>
    /// Has the same four read-only members as ICheckinCompletedComIncoming but a separate Guid, so
    /// COM treats the two as distinct interfaces.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("C83D1BE3-E084-4D62-BE54-0C45A33D6B74")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface IUploadFileCompletedComIncoming
    {
        Item Result
        {
            get;
        }

        Exception Error
        {
            get;
        }

        bool Cancelled
        {
            get;
        }

        object UserState
        {
            get;
        }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("344AC475-FDC9-4348-847E-E56F38C1434E")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICheckinProgressChangedComIncoming
    {
        int ProgressPercentage
        {
            get;
        }

        object UserState
        {
            get;
        }

    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("2BB10F26-42EA-4FCC-9A30-2C5D1374ED07")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface IConflictDetectionRuleFactoryComIncoming
    {
        /// <summary>
        /// One get-only property per built-in rule; the two Create methods below build named
        /// service or custom rules instead.
        /// </summary>
        IConflictDetectionRule ItemNotLocked
        {
            get;
        }

        IConflictDetectionRule ItemNotUnique
        {
            get;
        }

        IConflictDetectionRule NotEnoughPermissions
        {
            get;
        }

        IConflictDetectionRule NotTheLatestGeneration
        {
            get;
        }

        IConflictDetectionRule FileNotAccessible
        {
            get;
        }

        /// <summary>
        /// Creates a new instance of the ServiceConflictDetectionRule class.
        /// </summary>
        /// <param name="name">The name of the new ServiceConflictDetectionRule.</param>
        /// <returns>The new ServiceConflictDetectionRule.</returns>
        ServiceConflictDetectionRule CreateServiceConflictDetectionRule(String name);

        /// <summary>
        /// Creates a new instance of the CustomConflictDetectionRule class.
        /// </summary>
        /// <param name="serverConnection">Object that implements the IServerConnection interface. This is used for connections to the server for retreiving additional
        /// information for evaluating the ConflictDetectionRule.</param>
        /// <param name="name">The name of the new CustomConflictDetectionRule class.</param>
        /// <returns>The new CustomConflictDetectionRule.</returns>
        /// <remarks>If the CustomConflictDetectionRule is used in a non-service context then a seperate connection should be provided.  When using Innovator this is accomplished via the
        /// ConnectionManager.DuplicateConnection method.</remarks>
        CustomConflictDetectionRule CreateCustomConflictDetectionRule(IServerConnection serverConnection, String name);

    }
}
