using System.Runtime.InteropServices;

namespace Aras.LORDEREL {
	/// <summary>
	/// This interface is introduced only for correct API documentation generation. 
	/// Please use <b>Aras.IOME.ItemCache</b> class instead.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[Guid(ComConstants.IItemCacheComEvents_Guid)]
	public interface IItemCacheComEvents {
		/// <summary>
		/// This dispatch id is fixed explicitly so event sinks bound by id keep working if members
		/// are reordered.
		/// </summary>
		[DispId(0x60020000)] void OnItemRemove(string itemId, string itemType);
	}
}
