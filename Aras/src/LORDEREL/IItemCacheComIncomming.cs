using System.Collections;
using System.Runtime.InteropServices;

namespace Aras.LORDEREL {
	/// <summary>
	/// This interface is introduced only for correct API documentation generation. 
	/// Please use <b>Aras.IOME.ItemCache</b> class instead.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid(ComConstants.IItemCacheComIncoming_Guid)]
    public interface IItemCacheComIncomming {
        /// <summary>
        /// Keys are ArrayLists, so COM callers build them with LorderelFactory.CreateArrayList.
        /// </summary>
        bool SetItem(ArrayList key, object val);
    	object GetItem(ArrayList key);
		bool RemoveById(string id);
        bool Remove(ArrayList key);
		void ClearCache();
		/// <summary>
		/// Lookup by a single id can return several cache entries, hence the list.
		/// </summary>
		ArrayList GetItemsById(string id);
	}
}
