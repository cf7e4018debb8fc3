/*
 * Declares two IDispatch COM interfaces for conflict-detection rules. The first is an event
 * interface through which COM clients receive a custom rule's OnExecute. The second exposes a
 * service rule's read-only execution location and settable name.
 */
using System;
using Aras.IOME.ConflictDetection;

namespace Aras.IOME
{
    #region CustomConflictDetectionRuleComEvents
    [System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.Guid("1D9F942F-B737-44FA-83FB-09A4CE5CCC71")]
	[System.Runtime.InteropServices.InterfaceType(
		System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	public interface ICustomConflictDetectionRuleComEvents
	{
		/// <summary>
		/// Uses the literal 1610743808, the same value as CheckinManagerComEventsInfo.FirstEvent,
		/// without referencing that constant.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1610743808)]
		void OnExecute(object sender, CustomConflictDetectionRuleOnExecuteEventArgs e);
    }
    #endregion

    #region ServiceConflictDetectionRuleComIncoming
    [System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.Guid("5F9FD933-407B-487C-BAA7-6945FB211442")]
	[System.Runtime.InteropServices.InterfaceType(
		System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	public interface IServiceConflictDetectionRuleComIncoming
	{
		ConflictDetectionRuleExecutionLocation ExecutionLocation { get; }

		string Name { get; set; }
    }
    #endregion
}
