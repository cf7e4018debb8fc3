using System.Runtime.InteropServices;

namespace Aras.LORDEREL {
	/// <summary>
	/// This interface is introduced only for correct API documentation generation. 
	/// Please use <b>Aras.IOME.CacheableContainer</b> class instead.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[Guid(ComConstants.ICacheableContainerComIncoming_Guid)]
	public interface ICacheableContainerComIncoming{
		/// <summary>
		/// The interface is dispatch-only, so COM clients reach members by name through IDispatch.
		/// </summary>
		object Content { get; }
	}
}
