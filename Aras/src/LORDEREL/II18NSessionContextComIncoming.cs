/*
 * Declares the IDispatch contract for session locale handling. String values are converted to and
 * from a neutral form according to a type name, and UTC date strings are converted with explicit
 * input and output patterns. Further members report locale, language, time zone and date-pattern
 * settings.
 */
using System.Runtime.InteropServices;

namespace Aras.LORDEREL {
	/// <summary>
	/// This interface is introduced only for correct API documentation generation. 
	/// Please use <b>Aras.LORDEREL.I18NSessionContext</b> class instead.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[Guid(ComConstants.II18NSessionContextComIncoming_Guid)]
	public interface II18NSessionContextComIncoming {
		/// <summary>
		/// datePtrn is marked optional, so COM callers may pass only the value and type; the same
		/// applies to ConvertFromNeutral.
		/// </summary>
		string ConvertToNeutral(string svalue, string vtype, [Optional] string datePtrn);
		string ConvertFromNeutral(string svalue, string vtype, [Optional] string datePtrn);
		string ConvertUtcDateTimeToNeutral(string utcStr, string inPattern);
		string ConvertNeutralToUtcDateTime(string neutralStr, string outPattern);
		string GetLocale();
		string GetLanguageCode();
		string GetLanguageSuffix();
		string GetDefaultLanguageCode();
		string GetDefaultLanguageSuffix();
		string GetTimeZone();
		int GetCorporateToLocalOffset();
		string GetUIDatePattern(string innovatorDatePattern);
	}
}
