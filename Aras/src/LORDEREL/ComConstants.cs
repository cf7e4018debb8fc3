/*
 * Holds the strings used in COM registration attributes: a type library GUID, ProgIds, and one
 * GUID per COM-visible class and IDispatch interface. Attributes such as
 * Guid(ComConstants.IItemComIncoming_Guid) read these by name, so the values here define the
 * identities COM clients bind to. Changing one changes that identity, and existing registrations
 * or client code that use the old value stop resolving.
 */
namespace Aras.LORDEREL {
	/// <summary>
	/// The class has default internal access, so only this assembly can read the constants; their
	/// values are compiled into the attribute metadata.
	/// </summary>
	static class ComConstants {
		internal const string TypeLib_Guid = "1F9470E1-A39C-4418-93BD-D0FDAE7DA78C";

		/// <summary>
		/// Every ProgId below is built as commonNameStart + type name + commonNameEnd. Example:
		/// "Aras.LORDEREL." + "ItemCache" + ".9.3".
		/// </summary>
		internal const string commonNameStart = "Aras.LORDEREL.";
		/// <summary>
		/// The ProgId constants below are written out as literals rather than concatenated from
		/// these two parts, so editing commonNameStart or commonNameEnd does not update them; they
		/// must be kept in step by hand.
		/// </summary>
		internal const string commonNameEnd = ".9.3";

		/// <summary>
		/// ComISConnection repeats this same literal in its ProgId attribute instead of referencing
		/// the constant, so both strings must be changed together.
		/// </summary>
		internal const string ComISConnection_ProgId = "Aras.LORDEREL.ComISConnection.9.3";

		internal const string HttpServerConnection_ProgId = "Aras.LORDEREL.HttpServerConnection.9.3";

		internal const string LorderelFactory_ProgId = "Aras.LORDEREL.LorderelFactory.9.3";

		internal const string ItemCache_ProgId = "Aras.LORDEREL.ItemCache.9.3";

		internal const string CacheableContainer_ProgId = "Aras.LORDEREL.CacheableContainer.9.3";
		internal const string CacheableContainer_Guid = "69E9D12B-6B1F-4A68-8BA4-F898BB913A8D";

		internal const string CheckoutManager_Guid = "F1064EDE-BED5-416A-BF96-69862E1250A5";

		internal const string ComISConnection_Guid = "56EA620E-6317-463F-8F4D-9C0C18256F8A";

		internal const string DownloadFileCompletedEventArgs_Guid = "B9D29425-590D-43D2-9E80-5D60388AF4B5";

		internal const string DownloadFilesCompletedEventArgs_Guid = "E0EBF7E5-8784-4D9E-A630-27E0726503EF";

		internal const string DownloadFilesProgressChangedEventArgs_Guid = "5677C6C1-F8A3-41C8-B61F-F477912CF85A";

		internal const string DownloadResult_Guid = "D8E1C146-0848-4041-9669-1602B020DFBF";

		internal const string HttpServerConnection_Guid = "7A00959D-CF70-403F-BA02-50F4248E67E5";

		internal const string I18NSessionContext_Guid = "E88B535C-CB35-4D6B-B231-607C3B4FCA80";

		/// <summary>
		/// This value uses lower-case hex digits while the others use upper case; GUID parsing
		/// ignores case, so the identity is the same.
		/// </summary>
		internal const string II18NSessionContextComIncoming_Guid = "A0FDBFCD-A289-45d8-A032-EA5239D01E6D";

		internal const string Innovator_Guid = "D0828B6A-97D7-455D-AEE7-638D32155E91";

		internal const string LorderelFactory_Guid = "8EDFD94A-9469-4E48-A3F6-9062197B9C8F";

		internal const string Item_Guid = "35715C16-36AD-4D84-871E-071EF3F76220";

		internal const string ItemCache_Guid = "B30A28F9-3FCB-4B41-B3A5-F1FD7D3065BF";

		internal const string ICacheableContainerComIncoming_Guid = "5170FDEF-2156-464A-B7C1-D3E162183EAC";

		internal const string ICheckoutManagerComEvents_Guid = "95C09130-4D50-4080-BFBF-9C05D06AF70D";

		internal const string ICheckoutManagerComIncoming_Guid = "BF15F636-B54B-4EAA-82EC-67E25740829E";

		internal const string IDownloadFileCompletedComIncoming_Guid = "D4ABCF88-B495-42EA-94D9-FBF154081945";

		internal const string IDownloadFilesCompletedComIncoming_Guid = "4C8F3136-05AB-4C0D-9782-C99056C59E9B";

		internal const string IDownloadFilesProgressChangedComIncoming_Guid = "3F7F4FC4-F56F-43BA-BD5D-48A96E2E74C8";

		internal const string IDownloadResultComIncoming_Guid = "7DD08B71-1A0A-45D0-81CC-3C641BF1B81B";

		internal const string IHttpServerConnectionComIncoming_Guid = "5563940E-70DB-4A74-B468-5F2994ED0AF6";

		internal const string IInnovatorComIncoming_Guid = "D1F32E78-7A4C-4718-AE9F-D122BC0853D1";

		internal const string ILorderelFactoryComIncoming_Guid = "85D493CE-E7AE-48A7-AB6D-3DFAD0645BDC";

		internal const string IItemComIncoming_Guid = "F3AE4D23-B0D2-4C26-82BE-71305A177BEF";

		/// <summary>
		/// IItemCacheComEvents uses this GUID; it declares OnItemRemove at a fixed DispId, so
		/// late-bound event callers depend on both values staying unchanged.
		/// </summary>
		internal const string IItemCacheComEvents_Guid = "CCFBEBEE-4736-4F78-B9AD-A28D8757C214";

		internal const string IItemCacheComIncoming_Guid = "A8A6293E-D629-4526-B543-37F0B247DD55";

		internal const string IServerConnectionComIncoming_Guid = "D25980E5-3AB6-4030-89CE-67A853C9C4F2";
	}
}
