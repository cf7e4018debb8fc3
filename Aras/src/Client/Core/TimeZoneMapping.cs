/*
 * Resolves time zone labels to system TimeZoneInfo objects and translates names between Windows
 * ids and IANA ids. Init fills each instance's map with rows of Windows name, territory and IANA
 * ids, and the static alias list groups each canonical IANA id with its other names; most lookups
 * scan these in order and take the first match. GetWindowsTimeZones is the entry point: it turns a
 * label into candidates through GetWindowsTimeZone or GetOlsonTimeZones and passes them to
 * GetTimeZones. GetTimeZones asks the ITimeZoneInfoProvider by id, then by display name, then by
 * UTC offset, and on non-Windows systems the zones found are renamed to Windows ids.
 * GetOlsonTimeZone, GetOlsonTimeZones and GetWindowsTimeZone read only the map and the alias list,
 * while any call that reaches GetTimeZones needs a provider from the first constructor.
 */
#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;

namespace Aras.Client.Core
{
    /// <summary>
    /// Translates between Windows and IANA zone names using the built-in table and alias list, and
    /// resolves labels to system zones through an ITimeZoneInfoProvider.
    /// </summary>
    public class TimeZoneMapping
    {
        /// <summary>
        /// Set only by the first constructor and read only by GetTimeZones, which makes every id,
        /// name and offset lookup through it. It stays null on instances built with the
        /// parameterless constructor.
        /// </summary>
        private ITimeZoneInfoProvider tzinfoProvider;
        /// <summary>
        /// Init appends rows in table order, and GetOlsonTimeZone, GetOlsonTimeZones and
        /// GetWindowsTimeZone scan from the start on each call, so row order settles ties: a
        /// Windows name's first row answers GetOlsonTimeZone, and the first row holding an IANA id
        /// answers GetWindowsTimeZone. No method in the class removes or reorders rows after Init.
        /// </summary>
        private List<MapZone> map = new List<MapZone>();

        /// <summary>
        /// All system lookups go through the given provider, which lets tests replace TimeZoneInfo
        /// with a fake.
        /// </summary>
        public TimeZoneMapping(ITimeZoneInfoProvider tzinfoProvider)
        {
            // No null check is made here, so a null provider shows up only later, as a
            // NullReferenceException when GetTimeZones runs.
            this.tzinfoProvider = tzinfoProvider;
            // The table is filled once per instance, and each instance has its own copy.
            Init();
        }
        
        /// <summary>
        /// This constructor sets no provider. The mapping methods GetOlsonTimeZone,
        /// GetOlsonTimeZones and GetWindowsTimeZone do not use one.
        /// </summary>
        public TimeZoneMapping()
        {
            // tzinfoProvider stays null on this path, so GetWindowsTimeZones on such an instance
            // throws NullReferenceException whenever it reaches GetTimeZones.
            Init();
        }

        /// <summary>
        /// One row of the Windows-to-IANA table. WindowsName may repeat across rows, one row per
        /// territory. OlsonName may list several IANA ids separated by single spaces.
        /// </summary>
        internal class MapZone
        {
            /// <summary>
            /// Compared with the caller's input as a whole string, ignoring case under the current
            /// culture, by GetOlsonTimeZone and GetOlsonTimeZones, and returned unchanged by
            /// GetWindowsTimeZone. Init keeps each Windows name's rows together, with the "001" row
            /// first.
            /// </summary>
            internal string WindowsName { get; set; }            
            /// <summary>
            /// Tells apart the rows of one Windows name. For "Pacific Standard Time" the rows are
            /// "001", "CA", "US" and "ZZ", and the "001" and "US" rows repeat the same id.
            /// </summary>
            internal string Territory { get; set; }           
            /// <summary>
            /// GetOlsonTimeZones and GetWindowsTimeZone split this on ' ' into whole ids, but the
            /// IANA check in GetWindowsTimeZones searches it as one string. There, a label that is
            /// only part of an id, such as "Paris" inside Europe/Paris, counts as known.
            /// </summary>
            internal string OlsonName { get; set; }
        };

        /// <summary>
        /// The platform is read once per process. It decides whether lookups use Windows ids or
        /// IANA ids.
        /// </summary>
        private static readonly bool _isWindows = RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
        /// <summary>
        /// Each string is one group: the first token is the canonical IANA id and the rest are its
        /// aliases, separated by single spaces. Lookups search whole lines by case-insensitive
        /// substring, so a name must not be a substring of another group's text unless the earlier
        /// line is meant to win. Lines are searched in order.
        /// </summary>
        private static List<string> _ianaAliases = new List<string>
        {
            "Africa/Abidjan Africa/Timbuktu Africa/Bamako Africa/Banjul Africa/Conakry Africa/Dakar Africa/Freetown Africa/Lome Africa/Nouakchott Africa/Ouagadougou Atlantic/St_Helena",
            "Africa/Cairo Egypt",
            "Africa/Johannesburg Africa/Maseru Africa/Mbabane",
            "Africa/Lagos Africa/Bangui Africa/Brazzaville Africa/Douala Africa/Kinshasa Africa/Libreville Africa/Luanda Africa/Malabo Africa/Niamey Africa/Porto-Novo",
            "Africa/Maputo Africa/Blantyre Africa/Bujumbura Africa/Gaborone Africa/Harare Africa/Kigali Africa/Lubumbashi Africa/Lusaka",
            "Africa/Nairobi Africa/Asmara Africa/Addis_Ababa Africa/Dar_es_Salaam Africa/Djibouti Africa/Kampala Africa/Mogadishu Indian/Antananarivo Indian/Comoro Indian/Mayotte Africa/Asmera",
            "Africa/Tripoli Libya",      
            "America/Adak America/Atka US/Aleutian",
            "America/Anchorage US/Alaska",
            "America/Argentina/Buenos_Aires America/Buenos_Aires",
            "America/Argentina/Catamarca America/Catamarca America/Argentina/ComodRivadavia",
            "America/Argentina/Cordoba America/Cordoba America/Rosario",
            "America/Argentina/Jujuy America/Jujuy",
            "America/Argentina/Mendoza America/Mendoza",
            "America/Atikokan America/Coral_Harbour",
            "America/Chicago US/Central",
            "America/Curacao America/Aruba America/Lower_Princes America/Kralendijk",
            "America/Denver America/Shiprock Navajo US/Mountain",
            "America/Detroit US/Michigan",
            "America/Edmonton Canada/Mountain",
            "America/Halifax Canada/Atlantic",
            "America/Havana Cuba",
            "America/Indiana/Indianapolis America/Fort_Wayne America/Indianapolis US/East-Indiana",
            "America/Indiana/Knox America/Knox_IN US/Indiana-Starke",
            "America/Jamaica Jamaica",
            "America/Kentucky/Louisville America/Louisville",
            "America/Los_Angeles US/Pacific US/Pacific-New",
            "America/Manaus Brazil/West",
            "America/Mazatlan Mexico/BajaSur",
            "America/Mexico_City Mexico/General",
            "America/New_York US/Eastern",
            "America/Noronha Brazil/DeNoronha",
            "America/Panama America/Cayman",
            "America/Phoenix US/Arizona",
            "America/Port_of_Spain America/Virgin America/Anguilla America/Antigua America/Dominica America/Grenada America/Guadeloupe America/Marigot America/Montserrat America/St_Barthelemy America/St_Kitts America/St_Lucia America/St_Thomas America/St_Vincent America/Tortola",
            "America/Regina Canada/East-Saskatchewan Canada/Saskatchewan",
            "America/Rio_Branco America/Porto_Acre Brazil/Acre",
            "America/Santiago Chile/Continental",
            "America/Sao_Paulo Brazil/East",
            "America/St_Johns Canada/Newfoundland",           
            "America/Tijuana America/Ensenada Mexico/BajaNorte America/Santa_Isabel",
            "America/Toronto Canada/Eastern America/Montreal",            
            "America/Vancouver Canada/Pacific",      
            "America/Whitehorse Canada/Yukon",      
            "America/Winnipeg Canada/Central",
            "Asia/Ashgabat Asia/Ashkhabad",           
            "Asia/Bangkok Asia/Phnom_Penh Asia/Vientiane",
            "Asia/Dhaka Asia/Dacca",
            "Asia/Dubai Asia/Muscat",
            "Asia/Ho_Chi_Minh Asia/Saigon",
            "Asia/Hong_Kong Hongkong",
            "Asia/Jerusalem Asia/Tel_Aviv Israel",     
            "Asia/Kathmandu Asia/Katmandu",
            "Asia/Kolkata Asia/Calcutta",
            "Asia/Macau Asia/Macao",       
            "Asia/Makassar Asia/Ujung_Pandang",
            "Asia/Nicosia Europe/Nicosia",
            "Asia/Qatar Asia/Bahrain",
            "Asia/Riyadh Asia/Aden Asia/Kuwait",
            "Asia/Seoul ROK",
            "Asia/Shanghai Asia/Chongqing Asia/Chungking Asia/Harbin PRC",
            "Asia/Singapore Singapore",
            "Asia/Taipei ROC",
            "Asia/Tehran Iran",
            "Asia/Thimphu Asia/Thimbu",   
            "Asia/Tokyo Japan",
            "Asia/Ulaanbaatar Asia/Ulan_Bator",
            "Asia/Urumqi Asia/Kashgar",            
            "Asia/Yangon Asia/Rangoon",
            "Atlantic/Canary WET",
            "Atlantic/Faroe Atlantic/Faeroe",
            "Atlantic/Reykjavik Iceland",
            "Australia/Adelaide Australia/South",          
            "Australia/Brisbane Australia/Queensland",            
            "Australia/Broken_Hill Australia/Yancowinna",
            "Australia/Darwin Australia/North",
            "Australia/Hobart Australia/Tasmania",
            "Australia/Lord_Howe Australia/LHI",            
            "Australia/Melbourne Australia/Victoria",           
            "Australia/Perth Australia/West",                 
            "Australia/Sydney Australia/ACT Australia/Canberra Australia/NSW",            
            "Etc/GMT+10 HST",            
            "Etc/GMT+5 EST",            
            "Etc/GMT+7 MST",           
            "Etc/UTC Etc/GMT+0 Etc/GMT-0 Etc/GMT0 Etc/Greenwich GMT GMT+0 GMT-0 GMT0 Greenwich Etc/UCT Etc/Universal Etc/Zulu UCT UTC Universal Zulu Etc/GMT",
            "Europe/Belgrade Europe/Ljubljana Europe/Podgorica Europe/Sarajevo Europe/Skopje Europe/Zagreb",
            "Europe/Berlin MET",                      
            "Europe/Bucharest EET",    
            "Europe/Chisinau Europe/Tiraspol",   
            "Europe/Dublin Eire",                      
            "Europe/Helsinki Europe/Mariehamn",
            "Europe/Istanbul Asia/Istanbul Turkey",                    
            "Europe/Lisbon Portugal",                      
            "Europe/London Europe/Belfast GB GB-Eire Europe/Jersey Europe/Guernsey Europe/Isle_of_Man",
            "Europe/Moscow W-SU",             
            "Europe/Oslo Atlantic/Jan_Mayen Arctic/Longyearbyen",                      
            "Europe/Paris CET",                                   
            "Europe/Prague Europe/Bratislava",            
            "Europe/Rome Europe/Vatican Europe/San_Marino",
            "Europe/Warsaw Poland",
            "Europe/Zurich Europe/Busingen Europe/Vaduz",                     
            "Pacific/Auckland Antarctica/South_Pole NZ Antarctica/McMurdo",       
            "Pacific/Chatham NZ-CHAT",            
            "Pacific/Chuuk Pacific/Truk Pacific/Yap",            
            "Pacific/Easter Chile/EasterIsland",            
            "Pacific/Guam Pacific/Saipan",            
            "Pacific/Honolulu US/Hawaii Pacific/Johnston",
            "Pacific/Kwajalein Kwajalein",
            "Pacific/Pago_Pago Pacific/Samoa US/Samoa Pacific/Midway",
            "Pacific/Pohnpei Pacific/Ponape"
        };
        /// <summary>
        /// Returns the system zones that match a Windows or IANA label. The steps run from the most
        /// exact to the least exact: a direct id lookup, lookup through the map and alias list, a
        /// standard- or daylight-name match, and finally the UTC offset at localTime. The result
        /// may hold several zones when only names or offsets match, and it is empty when nothing
        /// matches. On non-Windows systems the returned ids are Windows ids wherever the map has
        /// one.
        /// </summary>
        public List<TimeZoneInfo> GetWindowsTimeZones(string tzlabel, InputType inputType, DateTime? localTime, TimeSpan? offsetBetweenLocalTimeAndUTCTime)
        {
            // Stays empty, and is returned as is, when inputType is neither Iana nor Windows, for
            // example a value cast from an integer, because neither branch below runs.
            var res = new List<TimeZoneInfo>();
            // Example: "Europe/Paris" becomes "Romance Standard Time" before the system lookup on
            // Windows. On other systems it is found in the map by substring, looked up as is, and
            // then renamed at the end to a custom "Romance Standard Time" zone.
            if (inputType == InputType.Iana)
            {
                // Windows system zones are keyed by Windows ids, so the IANA label is translated
                // first. GetWindowsTimeZone returns String.Empty when neither the map nor the
                // alias list knows the name.
                if(_isWindows)
                    tzlabel = GetWindowsTimeZone(tzlabel);
                else
                {
                    // On non-Windows systems the label stays an IANA id, and this check only
                    // decides whether to go on. The test is a case-insensitive substring search
                    // over each row's space-separated OlsonName, so any part of a stored id counts
                    // as found, not only a whole token.
                    bool innerTimeZoneFound = map.FirstOrDefault(x => x.OlsonName.IndexOf(tzlabel, StringComparison.OrdinalIgnoreCase) >= 0) != null;
                    // A null tzlabel never gets this far, because IndexOf on the map search above
                    // throws ArgumentNullException. An empty tzlabel counts as found at once,
                    // because IndexOf of an empty string returns 0 on the first row.
                    if (!innerTimeZoneFound)
                    {
                        // Each alias line holds a canonical IANA id followed by its aliases,
                        // separated by spaces. A label that appears anywhere in one of these lines
                        // counts as known, even when the map never lists it. For example,
                        // "US/Pacific" is found through the "America/Los_Angeles" line.
                        innerTimeZoneFound = _ianaAliases.FirstOrDefault(a => a.IndexOf(tzlabel, StringComparison.OrdinalIgnoreCase) >= 0) != null;
                    }                
                    // When a label is neither in the map nor in the alias list, the only remaining
                    // route is the UTC-offset match in GetTimeZones. That match needs both the
                    // local time and the offset, so without them the result is empty.
                    if (!innerTimeZoneFound && (!localTime.HasValue || !offsetBetweenLocalTimeAndUTCTime.HasValue))
                    {
                        // Returning here skips GetTimeZones and the renaming step, so an unknown
                        // label without offset data causes no provider call.
                        return res;
                    }
                }
                // On Windows the label here has already been turned into a Windows id. Elsewhere
                // it is still the IANA id, which the system looks up directly.
                res = GetTimeZones(tzlabel, localTime, offsetBetweenLocalTimeAndUTCTime);         
            }
            else if (inputType == InputType.Windows)
            {
                // On Windows the map is not used for Windows input. A Windows id matches
                // FindSystemTimeZoneById directly, and a daylight or display label is handled by
                // the fallbacks inside GetTimeZones.
                if(_isWindows)
                {
                    // res may hold several zones here when the label matched only by name or
                    // offset. No renaming follows on Windows, because the ids are already Windows
                    // ids.
                    res = GetTimeZones(tzlabel, localTime, offsetBetweenLocalTimeAndUTCTime);         
                }
                else
                {
                    // Map rows are keyed by the standard-time Windows name, so a daylight label is
                    // folded onto it first. For example, "Pacific Daylight Time" becomes "Pacific
                    // Standard Time" and then expands to America/Los_Angeles, US/Pacific,
                    // America/Vancouver and the other ids of its rows.
                    var olsonTimeZones = GetOlsonTimeZones(tzlabel.Replace("Daylight", "Standard"));
                    // Candidates are tried in the order GetOlsonTimeZones yields them: map rows in
                    // table order, each id followed by its alias line.
                    foreach (var olsonTimeZone in olsonTimeZones)
                    {
                        // Each call replaces res rather than adding to it, so only the first
                        // candidate that yields any zone is kept.
                        res = GetTimeZones(olsonTimeZone, localTime, offsetBetweenLocalTimeAndUTCTime);
                        // Example on Linux: "Pacific Standard Time" yields America/Los_Angeles
                        // first. The provider finds it by id, so res holds one zone and the loop
                        // stops before US/Pacific or America/Vancouver are tried. When localTime
                        // and the offset are both given, a candidate the system lacks can still
                        // end the loop, because GetTimeZones then returns every zone with that
                        // offset.
                        if (res.Count > 0)
                        {
                            // Stopping here keeps the earlier candidate, so the later ids of the
                            // same Windows name are never looked up.
                            break;
                        }
                    }

                    // res is empty here for one of two reasons. Either GetOlsonTimeZones knew no
                    // rows for the folded name, so the loop never ran, or every candidate came
                    // back empty.
                    if (res.Count == 0)
                    {
                        // No IANA candidate resolved, so the raw Windows label goes through the
                        // same chain. This lets it still match a zone's StandardName or
                        // DaylightName, or fall back to the offset match.
                        res = GetTimeZones(tzlabel, localTime, offsetBetweenLocalTimeAndUTCTime);
                    }
                }
            }

            // On non-Windows systems the results carry IANA ids, and they are renamed to Windows
            // ids so that callers see the same ids on every platform. This only runs when at least
            // one zone was found.
            if (!_isWindows && res.Count > 0)
            {
                // Select builds a new list. Zones without a Windows mapping pass through
                // unchanged, and mapped ones are replaced by custom zones whose Id is the Windows
                // name. Two results that map to the same name, such as offset matches for
                // Europe/Paris and Europe/Brussels, both become "Romance Standard Time", so ids in
                // the list can repeat.
                res = res.Select(x =>
                {
                    // No map row holds an alias id such as "US/Pacific". For it,
                    // GetWindowsTimeZone follows the alias line to America/Los_Angeles and returns
                    // "Pacific Standard Time".
                    var windowsName = GetWindowsTimeZone(x.Id);
                    // GetWindowsTimeZone returns either a row's WindowsName or String.Empty, so
                    // this test separates mapped zones from unmapped ones.
                    if (!String.IsNullOrEmpty(windowsName))
                    {
                        // The renamed zone keeps the adjustment rules, so it follows daylight
                        // saving time. Mono's rules of a system zone end on the day the next
                        // begins, which a custom zone refuses, so each then ends a day earlier.
                        var rules = x.GetAdjustmentRules();
                        // Each rule is checked against the next one. If the next rule starts on or
                        // before this rule's end, this rule is rebuilt to end on the day before
                        // that start, keeping its delta and transitions. For example, a rule
                        // ending on day D followed by one starting on day D now ends on day D
                        // minus one. The last rule has no successor, so the i + 1 < rules.Length
                        // test keeps it unchanged and never indexes past the array.
                        var customRules = rules.Select((rule, i) => i + 1 < rules.Length && rules[i + 1].DateStart <= rule.DateEnd
                            ? TimeZoneInfo.AdjustmentRule.CreateAdjustmentRule(rule.DateStart, rules[i + 1].DateStart.AddDays(-1), rule.DaylightDelta, rule.DaylightTransitionStart, rule.DaylightTransitionEnd)
                            : rule).ToArray();
                        // This six-argument overload leaves daylight saving enabled. The custom
                        // zone's Id is the Windows name, while DisplayName, StandardName and
                        // DaylightName stay those of the IANA zone, so anyone comparing names sees
                        // the system's text, not the Windows labels.
                        return TimeZoneInfo.CreateCustomTimeZone(windowsName, x.BaseUtcOffset, x.DisplayName, x.StandardName, x.DaylightName, customRules);
                    }
                    else
                    {
                        // Zones with no Windows mapping keep their IANA id and their full rules.
                        return x;
                    }
                }).ToList();
            }
            
            // Callers get a new list on every call, which is empty rather than null when nothing
            // matched.
            return res;
        }

        /// <summary>
        /// Tries each lookup in turn and stops at the first step that yields anything: the id as
        /// given, the id with "Daylight" replaced by "Standard", zones whose StandardName or
        /// DaylightName equals the label, and then zones whose offset at localTime equals the given
        /// offset. Only the first two steps can return a single zone; the name and offset steps may
        /// return many.
        /// </summary>
        private List<TimeZoneInfo> GetTimeZones(string tzlabel, DateTime? localTime, TimeSpan? offsetBetweenLocalTimeAndUTCTime)
        {
            // At most one of the steps below fills this list, and each step runs only when the
            // ones before it found nothing.
            var res = new List<TimeZoneInfo>();

            // A TimeZoneNotFoundException here only moves on to the next step. Other exceptions
            // from the provider, such as those for a null id or a corrupt zone, are not caught and
            // reach the caller.
            try
            {
                // The label is first tried exactly as given. On Windows this matches Windows ids
                // and elsewhere IANA ids, which is why GetWindowsTimeZones passes IANA candidates
                // on non-Windows systems.
                res.Add(tzinfoProvider.FindSystemTimeZoneById(tzlabel));
                // A zone found by id ends the search, so name and offset matches are never mixed
                // into this result.
                return res;
            }
            catch (TimeZoneNotFoundException)
            { }

            // Covers labels such as "Eastern Daylight Time", where the system knows only the
            // standard-time id.
            try
            {
                // Replace is ordinal and case-sensitive and replaces every occurrence, so "eastern
                // daylight time" is left unchanged. A label without "Daylight" makes this step
                // repeat the first lookup with the same id.
                res.Add(tzinfoProvider.FindSystemTimeZoneById(tzlabel.Replace("Daylight", "Standard")));
                // A match on the folded id also returns a single zone and skips the name and
                // offset steps.
                return res;
            }
            catch (TimeZoneNotFoundException)
            { }

            // Equals is ordinal and case-sensitive, so display names must match exactly.
            // StandardName and DaylightName depend on the system and its locale, so this step can
            // give different results on different machines.
            var tzinfos = tzinfoProvider.GetSystemTimeZones().Where(tzinfo => tzinfo.StandardName.Equals(tzlabel) || tzinfo.DaylightName.Equals(tzlabel));
            // StandardName and DaylightName are compared with the whole label, so a partial label
            // such as "Pacific" matches nothing here. Several zones can share a name, and all of
            // them are added.
            res.AddRange(tzinfos);

            // This runs only when no id or name matched. It keeps every system zone whose offset
            // at that instant agrees with the given offset, so one offset usually returns many
            // zones.
            if(res.Count == 0 && localTime.HasValue && offsetBetweenLocalTimeAndUTCTime.HasValue)
            {
                // GetUtcOffset reads localTime by its Kind: a Utc or Local value is converted
                // first, and an Unspecified value is taken as time in each zone. Whole minutes are
                // compared after flooring. For example, an offset of 5:30:00.4 gives 330.0067
                // minutes, which floors to 330 and matches a +05:30 zone.
                res.AddRange(tzinfoProvider.GetSystemTimeZones().Where(tzinfo =>
                    Math.Floor(tzinfo.GetUtcOffset(localTime.Value).TotalMinutes) == Math.Floor(offsetBetweenLocalTimeAndUTCTime.Value.TotalMinutes)
                ));
            }

            // Empty when no id, name or offset matched, or when the offset step was skipped
            // because localTime or the offset is missing.
            return res;
        }

        /// <summary>
        /// Returns the OlsonName of the first row whose Windows name matches, ignoring case under
        /// the current culture. The first row for each Windows name is its "001" row, which holds a
        /// single id, so "Pacific Standard Time" gives "America/Los_Angeles". Returns String.Empty
        /// when no row matches.
        /// </summary>
        public string GetOlsonTimeZone(string windowsName)
        {
            // The comparison uses the current culture, so the result can vary with the thread's
            // culture for names with culture-sensitive letters.
            MapZone zone = map.FirstOrDefault(x => string.Equals(x.WindowsName, windowsName, StringComparison.CurrentCultureIgnoreCase));
            // A null or unknown windowsName matches no row, because string.Equals returns false
            // when exactly one argument is null, and every row has a WindowsName.
            if (zone != null)
                return zone.OlsonName;

            // String.Empty rather than null, so callers can test the result with
            // String.IsNullOrEmpty or a plain comparison.
            return String.Empty;
        }

        /// <summary>
        /// Collects every IANA id tied to a Windows name across all of its territory rows, each
        /// widened by its alias line, with duplicates removed and first-seen order kept. For
        /// "Pacific Standard Time" this yields America/Los_Angeles, US/Pacific, US/Pacific-New,
        /// America/Vancouver, Canada/Pacific, America/Dawson, America/Whitehorse, Canada/Yukon and
        /// PST8PDT. An unknown name gives an empty sequence.
        /// </summary>
        internal IEnumerable<string> GetOlsonTimeZones(string windowsName)
        {
            // "UTC" is answered directly with the single id "UTC" and skips the map and alias
            // expansion.
            if (string.Equals(windowsName, "UTC", StringComparison.OrdinalIgnoreCase))
            {
                // No map row lists the id "UTC"; the UTC rows hold Etc/GMT and Etc/UTC. It is,
                // however, a token of the Etc/UTC alias line, so GetWindowsTimeZone("UTC") still
                // maps it back to "UTC" through the Etc/GMT row.
                return new [] { "UTC" };
            }

            // All rows are used, not just the first. Rows such as "001" and "US" can repeat the
            // same id, and the later Union and Distinct remove the repeats.
            IEnumerable<MapZone> zones = map.Where(x => string.Equals(x.WindowsName, windowsName, StringComparison.CurrentCultureIgnoreCase));
            // Ids are gathered across all rows in the order Init added them. The "001" row's ids
            // therefore come first and become the first candidate GetWindowsTimeZones tries.
            List<string> res = new List<string>();
            // Trace for "Hawaiian Standard Time": the first row adds the line Pacific/Honolulu,
            // US/Hawaii, Pacific/Johnston. Pacific/Rarotonga and Pacific/Tahiti are on no line and
            // are added as themselves. The Johnston and Honolulu rows add nothing new, and the
            // last row adds Etc/GMT+10 and HST from its line.
            foreach(MapZone zone in zones)
            {
                // A single row may list several ids separated by spaces, and each is expanded on
                // its own.
                string[] olsonItems = zone.OlsonName.Split(' ');

                // Every token of the row is expanded in order, so a row's later ids follow the
                // alias lines of its earlier ones.
                for (int i = 0; i < olsonItems.Length; i++)
                {
                    string olsonItem = olsonItems[i];
                    // Takes the first alias line that contains the id as a case-insensitive
                    // substring and adds the whole line, canonical id first. When no line contains
                    // it, only the id itself is added.
                    string[] aliasLine = _ianaAliases.FirstOrDefault(a => a.IndexOf(olsonItem, StringComparison.OrdinalIgnoreCase) >= 0)?.Split(' ');
                    // Example for "Argentina Standard Time": America/Buenos_Aires is found as the
                    // second token of the line "America/Argentina/Buenos_Aires
                    // America/Buenos_Aires". Adding the whole line puts
                    // America/Argentina/Buenos_Aires first in the result.
                    if (aliasLine != null)
                    {
                        // Union removes duplicates and keeps first-seen order. The list is rebuilt
                        // each time, so the cost grows with the number of ids.
                        res = res.Union(aliasLine).ToList();
                    }
                    else
                    {
                        // Add does not remove duplicates, so the final Distinct is what keeps each
                        // id once.
                        res.Add(olsonItem);
                    }
                }
            }

            // Distinct is deferred, so duplicates are removed only when the caller enumerates.
            // Nothing changes res after this point, so each enumeration yields the same ids.
            return res.Distinct();
        }

        /// <summary>
        /// Maps an IANA id or alias to a Windows name and returns String.Empty when there is no
        /// mapping. It first looks for a map row that holds the name as one of its ids. If none does,
        /// it finds the alias line that holds the name and looks for a row that shares at least one
        /// whole id with that line. For example, "Asia/Kolkata" is not in the map, but its alias
        /// line also holds "Asia/Calcutta", which gives "India Standard Time".
        /// </summary>
        public string GetWindowsTimeZone(string olsonName)
        {
            // The first row in table order wins, and the name is compared case-insensitively with
            // each whole id of the row's space-separated list, so "Etc/GMT" does not match
            // "Etc/GMT+12". Row order decides the result when a name occurs in more than one row.
            MapZone zone = map.FirstOrDefault(x => x.OlsonName.Split(' ').Contains(olsonName, StringComparer.OrdinalIgnoreCase));
            // No row holds the name as a whole id, so the alias list is tried next. For example,
            // "CET" is in no row, but its alias line is "Europe/Paris CET", and the Europe/Paris
            // row gives "Romance Standard Time".
            if (zone == null)
            {
                // Unlike the substring searches elsewhere, the alias line must hold the name as a
                // whole token. So "NZ-CHAT" picks the "Pacific/Chatham NZ-CHAT" line, not the
                // Auckland line that holds "NZ", and maps to "Chatham Islands Standard Time".
                string alias = _ianaAliases.FirstOrDefault(a => a.Split(' ').Contains(olsonName, StringComparer.OrdinalIgnoreCase));
                // When the name is on no alias line either, zone stays null and the method returns
                // String.Empty.
                if (alias != null)
                {
                    // The whole group, canonical id and aliases alike, is matched against the map,
                    // so any member listed by a row is enough, and the first such row in table
                    // order wins. For example, "US/Samoa" leads to the line headed by
                    // Pacific/Pago_Pago, whose first row is "UTC-11", while "Samoa Standard Time"
                    // is keyed to Pacific/Apia.
                    string[] aliases = alias.Split(' ');
                    // Here too the ids are compared as whole tokens with an ordinal,
                    // case-insensitive comparer.
                    zone = map.FirstOrDefault(x => aliases.Intersect(x.OlsonName.Split(' '), StringComparer.OrdinalIgnoreCase).ToArray().Length != 0);
                }
            }

           // An empty result tells callers there is no Windows name. GetWindowsTimeZones relies on
           // that and keeps the IANA zone as it is.
           if (zone != null)
                return zone.WindowsName;

            // This is also the result for a null name, because the comparer treats null as equal
            // to no token, so neither search matches and nothing throws.
            return String.Empty;
        }

        /// <summary>
        /// SuppressMessage is conditional on the CODE_ANALYSIS symbol defined at the top of the
        /// file, so these attributes stay in the compiled code and silence two analyzer rules for
        /// Init.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1809:AvoidExcessiveLocals")]
        private void Init()
        {
            // Every lookup depends on the order in which these rows are added: each Windows name's
            // rows sit together with the "001" row first. Inserting a row ahead of an existing one
            // that shares an IANA id changes what GetWindowsTimeZone returns for that id.
            map.Add(new MapZone() { WindowsName = "Dateline Standard Time", Territory = "001", OlsonName = "Etc/GMT+12" });
            // A row that repeats an id already listed adds nothing to GetOlsonTimeZones, whose
            // Union and Distinct drop repeats. It also never answers GetWindowsTimeZone, which
            // stops at the earlier row.
            map.Add(new MapZone() { WindowsName = "Dateline Standard Time", Territory = "ZZ", OlsonName = "Etc/GMT+12" });
            // Etc/GMT ids use the POSIX sign convention, so Etc/GMT+11 is eleven hours behind UTC
            // and pairs with "UTC-11". Likewise, Etc/GMT-12 pairs with "UTC+12" further down.
            map.Add(new MapZone() { WindowsName = "UTC-11", Territory = "001", OlsonName = "Etc/GMT+11" });
            // US/Samoa and Pacific/Samoa have no rows of their own, but their alias line starts
            // with Pacific/Pago_Pago, so GetWindowsTimeZone maps both to "UTC-11" through this
            // row.
            map.Add(new MapZone() { WindowsName = "UTC-11", Territory = "AS", OlsonName = "Pacific/Pago_Pago" });
            map.Add(new MapZone() { WindowsName = "UTC-11", Territory = "NU", OlsonName = "Pacific/Niue" });
            // GetOlsonTimeZones("UTC-11") yields Etc/GMT+11, then the whole Pago_Pago line, then
            // Pacific/Niue. Pacific/Midway is already on that line, so this row adds nothing.
            map.Add(new MapZone() { WindowsName = "UTC-11", Territory = "UM", OlsonName = "Pacific/Midway" });
            map.Add(new MapZone() { WindowsName = "UTC-11", Territory = "ZZ", OlsonName = "Etc/GMT+11" });
            map.Add(new MapZone() { WindowsName = "Aleutian Standard Time", Territory = "001", OlsonName = "America/Adak" });
            // The "US" row repeats America/Adak, so GetOlsonTimeZones("Aleutian Standard Time")
            // yields only the alias line America/Adak, America/Atka, US/Aleutian.
            map.Add(new MapZone() { WindowsName = "Aleutian Standard Time", Territory = "US", OlsonName = "America/Adak" });
            map.Add(new MapZone() { WindowsName = "Hawaiian Standard Time", Territory = "001", OlsonName = "Pacific/Honolulu" });
            map.Add(new MapZone() { WindowsName = "Hawaiian Standard Time", Territory = "CK", OlsonName = "Pacific/Rarotonga" });
            map.Add(new MapZone() { WindowsName = "Hawaiian Standard Time", Territory = "PF", OlsonName = "Pacific/Tahiti" });
            map.Add(new MapZone() { WindowsName = "Hawaiian Standard Time", Territory = "UM", OlsonName = "Pacific/Johnston" });
            map.Add(new MapZone() { WindowsName = "Hawaiian Standard Time", Territory = "US", OlsonName = "Pacific/Honolulu" });
            // GetWindowsTimeZone("HST") follows the line "Etc/GMT+10 HST" to this row, the first
            // to hold Etc/GMT+10, and returns "Hawaiian Standard Time".
            map.Add(new MapZone() { WindowsName = "Hawaiian Standard Time", Territory = "ZZ", OlsonName = "Etc/GMT+10" });
            // Pacific/Marquesas is on no alias line, so GetOlsonTimeZones adds it twice, once per
            // row, and the final Distinct keeps one.
            map.Add(new MapZone() { WindowsName = "Marquesas Standard Time", Territory = "001", OlsonName = "Pacific/Marquesas" });
            map.Add(new MapZone() { WindowsName = "Marquesas Standard Time", Territory = "PF", OlsonName = "Pacific/Marquesas" });
            // GetOlsonTimeZone returns America/Anchorage from this row. The "US" row below is read
            // only by GetOlsonTimeZones and by reverse lookups of its other five ids.
            map.Add(new MapZone() { WindowsName = "Alaskan Standard Time", Territory = "001", OlsonName = "America/Anchorage" });
            map.Add(new MapZone() { WindowsName = "Alaskan Standard Time", Territory = "US", OlsonName = "America/Anchorage America/Juneau America/Metlakatla America/Nome America/Sitka America/Yakutat" });
            map.Add(new MapZone() { WindowsName = "UTC-09", Territory = "001", OlsonName = "Etc/GMT+9" });
            map.Add(new MapZone() { WindowsName = "UTC-09", Territory = "PF", OlsonName = "Pacific/Gambier" });
            map.Add(new MapZone() { WindowsName = "UTC-09", Territory = "ZZ", OlsonName = "Etc/GMT+9" });
            map.Add(new MapZone() { WindowsName = "Pacific Standard Time (Mexico)", Territory = "001", OlsonName = "America/Tijuana" });
            // America/Santa_Isabel is on the Tijuana alias line, so GetOlsonTimeZones adds that
            // whole line at the first row, and this row adds nothing more.
            map.Add(new MapZone() { WindowsName = "Pacific Standard Time (Mexico)", Territory = "MX", OlsonName = "America/Tijuana America/Santa_Isabel" });
            map.Add(new MapZone() { WindowsName = "UTC-08", Territory = "001", OlsonName = "Etc/GMT+8" });
            // Etc/GMT+8 and Pacific/Pitcairn are on no alias line, so GetOlsonTimeZones("UTC-08")
            // yields just those two ids.
            map.Add(new MapZone() { WindowsName = "UTC-08", Territory = "PN", OlsonName = "Pacific/Pitcairn" });
            map.Add(new MapZone() { WindowsName = "UTC-08", Territory = "ZZ", OlsonName = "Etc/GMT+8" });
            // This row gives the first candidate that GetWindowsTimeZones tries on non-Windows
            // systems for both "Pacific Standard Time" and "Pacific Daylight Time", and the answer
            // GetOlsonTimeZone returns for that name.
            map.Add(new MapZone() { WindowsName = "Pacific Standard Time", Territory = "001", OlsonName = "America/Los_Angeles" });
            // GetWindowsTimeZone("Canada/Pacific") reaches this row through the line
            // "America/Vancouver Canada/Pacific" and returns "Pacific Standard Time". Canada/Yukon
            // reaches it the same way through America/Whitehorse.
            map.Add(new MapZone() { WindowsName = "Pacific Standard Time", Territory = "CA", OlsonName = "America/Vancouver America/Dawson America/Whitehorse" });
            map.Add(new MapZone() { WindowsName = "Pacific Standard Time", Territory = "US", OlsonName = "America/Los_Angeles" });
            // Rows such as this one map a Windows name to a POSIX-style id. Because lookups take
            // the first row, GetOlsonTimeZone still returns the "001" id for this Windows name.
            map.Add(new MapZone() { WindowsName = "Pacific Standard Time", Territory = "ZZ", OlsonName = "PST8PDT" });
            // Names are compared whole, so "US Mountain Standard Time" and "Mountain Standard
            // Time" never match each other's rows, even though one contains the other.
            map.Add(new MapZone() { WindowsName = "US Mountain Standard Time", Territory = "001", OlsonName = "America/Phoenix" });
            map.Add(new MapZone() { WindowsName = "US Mountain Standard Time", Territory = "CA", OlsonName = "America/Dawson_Creek America/Creston America/Fort_Nelson" });
            map.Add(new MapZone() { WindowsName = "US Mountain Standard Time", Territory = "MX", OlsonName = "America/Hermosillo" });
            map.Add(new MapZone() { WindowsName = "US Mountain Standard Time", Territory = "US", OlsonName = "America/Phoenix" });
            // GetWindowsTimeZone("MST") follows the line "Etc/GMT+7 MST" to this row and returns
            // "US Mountain Standard Time", because this is the first row that holds Etc/GMT+7.
            map.Add(new MapZone() { WindowsName = "US Mountain Standard Time", Territory = "ZZ", OlsonName = "Etc/GMT+7" });
            map.Add(new MapZone() { WindowsName = "Mountain Standard Time (Mexico)", Territory = "001", OlsonName = "America/Chihuahua" });
            // GetWindowsTimeZone("Mexico/BajaSur") follows the line "America/Mazatlan
            // Mexico/BajaSur" to this row and returns "Mountain Standard Time (Mexico)".
            map.Add(new MapZone() { WindowsName = "Mountain Standard Time (Mexico)", Territory = "MX", OlsonName = "America/Chihuahua America/Mazatlan" });
            map.Add(new MapZone() { WindowsName = "Mountain Standard Time", Territory = "001", OlsonName = "America/Denver" });
            // America/Edmonton brings Canada/Mountain from its alias line. The other three
            // Canadian ids are on no line and are added as themselves.
            map.Add(new MapZone() { WindowsName = "Mountain Standard Time", Territory = "CA", OlsonName = "America/Edmonton America/Cambridge_Bay America/Inuvik America/Yellowknife" });
            map.Add(new MapZone() { WindowsName = "Mountain Standard Time", Territory = "MX", OlsonName = "America/Ojinaga" });
            // America/Denver repeats the first row. Its alias line, added only once, also gives
            // Navajo and US/Mountain a route back to "Mountain Standard Time".
            map.Add(new MapZone() { WindowsName = "Mountain Standard Time", Territory = "US", OlsonName = "America/Denver America/Boise" });
            // MST7MDT is on no alias line. GetWindowsTimeZone finds it here as a whole token and
            // returns "Mountain Standard Time".
            map.Add(new MapZone() { WindowsName = "Mountain Standard Time", Territory = "ZZ", OlsonName = "MST7MDT" });
            map.Add(new MapZone() { WindowsName = "Central America Standard Time", Territory = "001", OlsonName = "America/Guatemala" });
            map.Add(new MapZone() { WindowsName = "Central America Standard Time", Territory = "BZ", OlsonName = "America/Belize" });
            map.Add(new MapZone() { WindowsName = "Central America Standard Time", Territory = "CR", OlsonName = "America/Costa_Rica" });
            // Reverse lookup ignores the region prefix of an id, so Pacific/Galapagos maps to
            // "Central America Standard Time" through this row.
            map.Add(new MapZone() { WindowsName = "Central America Standard Time", Territory = "EC", OlsonName = "Pacific/Galapagos" });
            map.Add(new MapZone() { WindowsName = "Central America Standard Time", Territory = "GT", OlsonName = "America/Guatemala" });
            map.Add(new MapZone() { WindowsName = "Central America Standard Time", Territory = "HN", OlsonName = "America/Tegucigalpa" });
            map.Add(new MapZone() { WindowsName = "Central America Standard Time", Territory = "NI", OlsonName = "America/Managua" });
            map.Add(new MapZone() { WindowsName = "Central America Standard Time", Territory = "SV", OlsonName = "America/El_Salvador" });
            map.Add(new MapZone() { WindowsName = "Central America Standard Time", Territory = "ZZ", OlsonName = "Etc/GMT+6" });
            map.Add(new MapZone() { WindowsName = "Central Standard Time", Territory = "001", OlsonName = "America/Chicago" });
            map.Add(new MapZone() { WindowsName = "Central Standard Time", Territory = "CA", OlsonName = "America/Winnipeg America/Rainy_River America/Rankin_Inlet America/Resolute" });
            map.Add(new MapZone() { WindowsName = "Central Standard Time", Territory = "MX", OlsonName = "America/Matamoros" });
            // GetWindowsTimeZone("US/Indiana-Starke") follows the line "America/Indiana/Knox
            // America/Knox_IN US/Indiana-Starke" to this row, the first to list
            // America/Indiana/Knox, and returns "Central Standard Time".
            map.Add(new MapZone() { WindowsName = "Central Standard Time", Territory = "US", OlsonName = "America/Chicago America/Indiana/Knox America/Indiana/Tell_City America/Menominee America/North_Dakota/Beulah America/North_Dakota/Center America/North_Dakota/New_Salem" });
            map.Add(new MapZone() { WindowsName = "Central Standard Time", Territory = "ZZ", OlsonName = "CST6CDT" });
            // Chile/EasterIsland has no row, but its alias line starts with Pacific/Easter, so it
            // maps to "Easter Island Standard Time" here.
            map.Add(new MapZone() { WindowsName = "Easter Island Standard Time", Territory = "001", OlsonName = "Pacific/Easter" });
            map.Add(new MapZone() { WindowsName = "Easter Island Standard Time", Territory = "CL", OlsonName = "Pacific/Easter" });
            map.Add(new MapZone() { WindowsName = "Central Standard Time (Mexico)", Territory = "001", OlsonName = "America/Mexico_City" });
            map.Add(new MapZone() { WindowsName = "Central Standard Time (Mexico)", Territory = "MX", OlsonName = "America/Mexico_City America/Bahia_Banderas America/Merida America/Monterrey" });
            // Canada/Saskatchewan and Canada/East-Saskatchewan reach this row through the Regina
            // alias line and map to "Canada Central Standard Time".
            map.Add(new MapZone() { WindowsName = "Canada Central Standard Time", Territory = "001", OlsonName = "America/Regina" });
            map.Add(new MapZone() { WindowsName = "Canada Central Standard Time", Territory = "CA", OlsonName = "America/Regina America/Swift_Current" });
            map.Add(new MapZone() { WindowsName = "SA Pacific Standard Time", Territory = "001", OlsonName = "America/Bogota" });
            // Brazil/Acre and America/Porto_Acre reach this row through the America/Rio_Branco
            // line and map to "SA Pacific Standard Time".
            map.Add(new MapZone() { WindowsName = "SA Pacific Standard Time", Territory = "BR", OlsonName = "America/Rio_Branco America/Eirunepe" });
            // America/Atikokan has no row. Its line "America/Atikokan America/Coral_Harbour" meets
            // this row, so it maps to "SA Pacific Standard Time".
            map.Add(new MapZone() { WindowsName = "SA Pacific Standard Time", Territory = "CA", OlsonName = "America/Coral_Harbour" });
            map.Add(new MapZone() { WindowsName = "SA Pacific Standard Time", Territory = "CO", OlsonName = "America/Bogota" });
            map.Add(new MapZone() { WindowsName = "SA Pacific Standard Time", Territory = "EC", OlsonName = "America/Guayaquil" });
            map.Add(new MapZone() { WindowsName = "SA Pacific Standard Time", Territory = "JM", OlsonName = "America/Jamaica" });
            map.Add(new MapZone() { WindowsName = "SA Pacific Standard Time", Territory = "KY", OlsonName = "America/Cayman" });
            map.Add(new MapZone() { WindowsName = "SA Pacific Standard Time", Territory = "PA", OlsonName = "America/Panama" });
            map.Add(new MapZone() { WindowsName = "SA Pacific Standard Time", Territory = "PE", OlsonName = "America/Lima" });
            // GetWindowsTimeZone("EST") follows the line "Etc/GMT+5 EST" to this row and returns
            // "SA Pacific Standard Time".
            map.Add(new MapZone() { WindowsName = "SA Pacific Standard Time", Territory = "ZZ", OlsonName = "Etc/GMT+5" });
            map.Add(new MapZone() { WindowsName = "Eastern Standard Time (Mexico)", Territory = "001", OlsonName = "America/Cancun" });
            map.Add(new MapZone() { WindowsName = "Eastern Standard Time (Mexico)", Territory = "MX", OlsonName = "America/Cancun" });
            // GetWindowsTimeZones folds "Eastern Daylight Time" to this name before calling
            // GetOlsonTimeZones, so America/New_York is the first candidate for either label.
            map.Add(new MapZone() { WindowsName = "Eastern Standard Time", Territory = "001", OlsonName = "America/New_York" });
            map.Add(new MapZone() { WindowsName = "Eastern Standard Time", Territory = "BS", OlsonName = "America/Nassau" });
            // America/Montreal is listed here and on the Toronto alias line, so Canada/Eastern
            // maps here through either id.
            map.Add(new MapZone() { WindowsName = "Eastern Standard Time", Territory = "CA", OlsonName = "America/Toronto America/Iqaluit America/Montreal America/Nipigon America/Pangnirtung America/Thunder_Bay" });
            // GetWindowsTimeZone("US/Michigan") follows the line "America/Detroit US/Michigan" to
            // this row and returns "Eastern Standard Time".
            map.Add(new MapZone() { WindowsName = "Eastern Standard Time", Territory = "US", OlsonName = "America/New_York America/Detroit America/Indiana/Petersburg America/Indiana/Vincennes America/Indiana/Winamac America/Kentucky/Monticello America/Louisville" });
            map.Add(new MapZone() { WindowsName = "Eastern Standard Time", Territory = "ZZ", OlsonName = "EST5EDT" });
            map.Add(new MapZone() { WindowsName = "Haiti Standard Time", Territory = "001", OlsonName = "America/Port-au-Prince" });
            map.Add(new MapZone() { WindowsName = "Haiti Standard Time", Territory = "HT", OlsonName = "America/Port-au-Prince" });
            // The alias "Cuba" reaches this row through the line "America/Havana Cuba".
            map.Add(new MapZone() { WindowsName = "Cuba Standard Time", Territory = "001", OlsonName = "America/Havana" });
            map.Add(new MapZone() { WindowsName = "Cuba Standard Time", Territory = "CU", OlsonName = "America/Havana" });
            // America/Indiana/Indianapolis has no row, but its alias line also holds
            // America/Indianapolis, so it maps here to "US Eastern Standard Time". US/East-Indiana
            // does the same.
            map.Add(new MapZone() { WindowsName = "US Eastern Standard Time", Territory = "001", OlsonName = "America/Indianapolis" });
            map.Add(new MapZone() { WindowsName = "US Eastern Standard Time", Territory = "US", OlsonName = "America/Indianapolis America/Indiana/Marengo America/Indiana/Vevay" });
            map.Add(new MapZone() { WindowsName = "Paraguay Standard Time", Territory = "001", OlsonName = "America/Asuncion" });
            map.Add(new MapZone() { WindowsName = "Paraguay Standard Time", Territory = "PY", OlsonName = "America/Asuncion" });
            // Canada/Atlantic reaches this row through the Halifax alias line and maps to
            // "Atlantic Standard Time".
            map.Add(new MapZone() { WindowsName = "Atlantic Standard Time", Territory = "001", OlsonName = "America/Halifax" });
            map.Add(new MapZone() { WindowsName = "Atlantic Standard Time", Territory = "BM", OlsonName = "Atlantic/Bermuda" });
            map.Add(new MapZone() { WindowsName = "Atlantic Standard Time", Territory = "CA", OlsonName = "America/Halifax America/Glace_Bay America/Goose_Bay America/Moncton" });
            map.Add(new MapZone() { WindowsName = "Atlantic Standard Time", Territory = "GL", OlsonName = "America/Thule" });
            map.Add(new MapZone() { WindowsName = "Venezuela Standard Time", Territory = "001", OlsonName = "America/Caracas" });
            map.Add(new MapZone() { WindowsName = "Venezuela Standard Time", Territory = "VE", OlsonName = "America/Caracas" });
            map.Add(new MapZone() { WindowsName = "Central Brazilian Standard Time", Territory = "001", OlsonName = "America/Cuiaba" });
            map.Add(new MapZone() { WindowsName = "Central Brazilian Standard Time", Territory = "BR", OlsonName = "America/Cuiaba America/Campo_Grande" });
            map.Add(new MapZone() { WindowsName = "SA Western Standard Time", Territory = "001", OlsonName = "America/La_Paz" });
            // America/La_Paz, the first id, is on no alias line. America/Antigua is the first id
            // of this Windows name that is on one, so the whole Port_of_Spain line of fifteen ids
            // enters the list here.
            map.Add(new MapZone() { WindowsName = "SA Western Standard Time", Territory = "AG", OlsonName = "America/Antigua" });
            map.Add(new MapZone() { WindowsName = "SA Western Standard Time", Territory = "AI", OlsonName = "America/Anguilla" });
            // America/Aruba brings in the America/Curacao line, which also covers the Kralendijk
            // and Lower_Princes rows further down, so those rows add nothing new.
            map.Add(new MapZone() { WindowsName = "SA Western Standard Time", Territory = "AW", OlsonName = "America/Aruba" });
            map.Add(new MapZone() { WindowsName = "SA Western Standard Time", Territory = "BB", OlsonName = "America/Barbados" });
            map.Add(new MapZone() { WindowsName = "SA Western Standard Time", Territory = "BL", OlsonName = "America/St_Barthelemy" });
            map.Add(new MapZone() { WindowsName = "SA Western Standard Time", Territory = "BO", OlsonName = "America/La_Paz" });
            map.Add(new MapZone() { WindowsName = "SA Western Standard Time", Territory = "BQ", OlsonName = "America/Kralendijk" });
            // Brazil/West reaches this row through the line "America/Manaus Brazil/West".
            map.Add(new MapZone() { WindowsName = "SA Western Standard Time", Territory = "BR", OlsonName = "America/Manaus America/Boa_Vista America/Porto_Velho" });
            map.Add(new MapZone() { WindowsName = "SA Western Standard Time", Territory = "CA", OlsonName = "America/Blanc-Sablon" });
            map.Add(new MapZone() { WindowsName = "SA Western Standard Time", Territory = "CW", OlsonName = "America/Curacao" });
            map.Add(new MapZone() { WindowsName = "SA Western Standard Time", Territory = "DM", OlsonName = "America/Dominica" });
            map.Add(new MapZone() { WindowsName = "SA Western Standard Time", Territory = "DO", OlsonName = "America/Santo_Domingo" });
            map.Add(new MapZone() { WindowsName = "SA Western Standard Time", Territory = "GD", OlsonName = "America/Grenada" });
            map.Add(new MapZone() { WindowsName = "SA Western Standard Time", Territory = "GP", OlsonName = "America/Guadeloupe" });
            map.Add(new MapZone() { WindowsName = "SA Western Standard Time", Territory = "GY", OlsonName = "America/Guyana" });
            map.Add(new MapZone() { WindowsName = "SA Western Standard Time", Territory = "KN", OlsonName = "America/St_Kitts" });
            map.Add(new MapZone() { WindowsName = "SA Western Standard Time", Territory = "LC", OlsonName = "America/St_Lucia" });
            map.Add(new MapZone() { WindowsName = "SA Western Standard Time", Territory = "MF", OlsonName = "America/Marigot" });
            map.Add(new MapZone() { WindowsName = "SA Western Standard Time", Territory = "MQ", OlsonName = "America/Martinique" });
            map.Add(new MapZone() { WindowsName = "SA Western Standard Time", Territory = "MS", OlsonName = "America/Montserrat" });
            map.Add(new MapZone() { WindowsName = "SA Western Standard Time", Territory = "PR", OlsonName = "America/Puerto_Rico" });
            map.Add(new MapZone() { WindowsName = "SA Western Standard Time", Territory = "SX", OlsonName = "America/Lower_Princes" });
            // America/Port_of_Spain heads the line that the "AG" row already added in full, so
            // this row adds nothing new.
            map.Add(new MapZone() { WindowsName = "SA Western Standard Time", Territory = "TT", OlsonName = "America/Port_of_Spain" });
            map.Add(new MapZone() { WindowsName = "SA Western Standard Time", Territory = "VC", OlsonName = "America/St_Vincent" });
            map.Add(new MapZone() { WindowsName = "SA Western Standard Time", Territory = "VG", OlsonName = "America/Tortola" });
            map.Add(new MapZone() { WindowsName = "SA Western Standard Time", Territory = "VI", OlsonName = "America/St_Thomas" });
            map.Add(new MapZone() { WindowsName = "SA Western Standard Time", Territory = "ZZ", OlsonName = "Etc/GMT+4" });
            // Chile/Continental reaches this row through the America/Santiago alias line.
            map.Add(new MapZone() { WindowsName = "Pacific SA Standard Time", Territory = "001", OlsonName = "America/Santiago" });
            map.Add(new MapZone() { WindowsName = "Pacific SA Standard Time", Territory = "CL", OlsonName = "America/Santiago" });
            map.Add(new MapZone() { WindowsName = "Turks And Caicos Standard Time", Territory = "001", OlsonName = "America/Grand_Turk" });
            map.Add(new MapZone() { WindowsName = "Turks And Caicos Standard Time", Territory = "TC", OlsonName = "America/Grand_Turk" });
            // Canada/Newfoundland reaches this row through the America/St_Johns alias line.
            map.Add(new MapZone() { WindowsName = "Newfoundland Standard Time", Territory = "001", OlsonName = "America/St_Johns" });
            map.Add(new MapZone() { WindowsName = "Newfoundland Standard Time", Territory = "CA", OlsonName = "America/St_Johns" });
            map.Add(new MapZone() { WindowsName = "Tocantins Standard Time", Territory = "001", OlsonName = "America/Araguaina" });
            map.Add(new MapZone() { WindowsName = "Tocantins Standard Time", Territory = "BR", OlsonName = "America/Araguaina" });
            // Brazil/East reaches this row through the America/Sao_Paulo alias line.
            map.Add(new MapZone() { WindowsName = "E. South America Standard Time", Territory = "001", OlsonName = "America/Sao_Paulo" });
            map.Add(new MapZone() { WindowsName = "E. South America Standard Time", Territory = "BR", OlsonName = "America/Sao_Paulo" });
            map.Add(new MapZone() { WindowsName = "SA Eastern Standard Time", Territory = "001", OlsonName = "America/Cayenne" });
            map.Add(new MapZone() { WindowsName = "SA Eastern Standard Time", Territory = "AQ", OlsonName = "Antarctica/Rothera" });
            map.Add(new MapZone() { WindowsName = "SA Eastern Standard Time", Territory = "BR", OlsonName = "America/Fortaleza America/Belem America/Maceio America/Recife America/Santarem" });
            map.Add(new MapZone() { WindowsName = "SA Eastern Standard Time", Territory = "FK", OlsonName = "Atlantic/Stanley" });
            map.Add(new MapZone() { WindowsName = "SA Eastern Standard Time", Territory = "GF", OlsonName = "America/Cayenne" });
            map.Add(new MapZone() { WindowsName = "SA Eastern Standard Time", Territory = "SR", OlsonName = "America/Paramaribo" });
            map.Add(new MapZone() { WindowsName = "SA Eastern Standard Time", Territory = "ZZ", OlsonName = "Etc/GMT+3" });
            // GetWindowsTimeZone("America/Argentina/Buenos_Aires") finds no row with that id. It
            // follows the alias line to America/Buenos_Aires here and returns "Argentina Standard
            // Time".
            map.Add(new MapZone() { WindowsName = "Argentina Standard Time", Territory = "001", OlsonName = "America/Buenos_Aires" });
            // The older America/Catamarca, America/Cordoba, America/Jujuy and America/Mendoza ids
            // each pull in an alias line headed by their America/Argentina form, so
            // GetOlsonTimeZones lists both spellings, canonical first.
            map.Add(new MapZone() { WindowsName = "Argentina Standard Time", Territory = "AR", OlsonName = "America/Buenos_Aires America/Argentina/La_Rioja America/Argentina/Rio_Gallegos America/Argentina/Salta America/Argentina/San_Juan America/Argentina/San_Luis America/Argentina/Tucuman America/Argentina/Ushuaia America/Catamarca America/Cordoba America/Jujuy America/Mendoza" });
            // America/Godthab is on no alias line, so GetOlsonTimeZones("Greenland Standard Time")
            // yields only that id.
            map.Add(new MapZone() { WindowsName = "Greenland Standard Time", Territory = "001", OlsonName = "America/Godthab" });
            map.Add(new MapZone() { WindowsName = "Greenland Standard Time", Territory = "GL", OlsonName = "America/Godthab" });
            map.Add(new MapZone() { WindowsName = "Montevideo Standard Time", Territory = "001", OlsonName = "America/Montevideo" });
            map.Add(new MapZone() { WindowsName = "Montevideo Standard Time", Territory = "UY", OlsonName = "America/Montevideo" });
            map.Add(new MapZone() { WindowsName = "Magallanes Standard Time", Territory = "001", OlsonName = "America/Punta_Arenas" });
            map.Add(new MapZone() { WindowsName = "Magallanes Standard Time", Territory = "AQ", OlsonName = "Antarctica/Palmer" });
            map.Add(new MapZone() { WindowsName = "Magallanes Standard Time", Territory = "CL", OlsonName = "America/Punta_Arenas" });
            map.Add(new MapZone() { WindowsName = "Saint Pierre Standard Time", Territory = "001", OlsonName = "America/Miquelon" });
            map.Add(new MapZone() { WindowsName = "Saint Pierre Standard Time", Territory = "PM", OlsonName = "America/Miquelon" });
            map.Add(new MapZone() { WindowsName = "Bahia Standard Time", Territory = "001", OlsonName = "America/Bahia" });
            map.Add(new MapZone() { WindowsName = "Bahia Standard Time", Territory = "BR", OlsonName = "America/Bahia" });
            map.Add(new MapZone() { WindowsName = "UTC-02", Territory = "001", OlsonName = "Etc/GMT+2" });
            // Brazil/DeNoronha reaches this row through the America/Noronha line and maps to
            // "UTC-02".
            map.Add(new MapZone() { WindowsName = "UTC-02", Territory = "BR", OlsonName = "America/Noronha" });
            map.Add(new MapZone() { WindowsName = "UTC-02", Territory = "GS", OlsonName = "Atlantic/South_Georgia" });
            map.Add(new MapZone() { WindowsName = "UTC-02", Territory = "ZZ", OlsonName = "Etc/GMT+2" });
            map.Add(new MapZone() { WindowsName = "Azores Standard Time", Territory = "001", OlsonName = "Atlantic/Azores" });
            map.Add(new MapZone() { WindowsName = "Azores Standard Time", Territory = "GL", OlsonName = "America/Scoresbysund" });
            map.Add(new MapZone() { WindowsName = "Azores Standard Time", Territory = "PT", OlsonName = "Atlantic/Azores" });
            map.Add(new MapZone() { WindowsName = "Cape Verde Standard Time", Territory = "001", OlsonName = "Atlantic/Cape_Verde" });
            map.Add(new MapZone() { WindowsName = "Cape Verde Standard Time", Territory = "CV", OlsonName = "Atlantic/Cape_Verde" });
            map.Add(new MapZone() { WindowsName = "Cape Verde Standard Time", Territory = "ZZ", OlsonName = "Etc/GMT+1" });
            // "UTC" also has a direct shortcut in GetOlsonTimeZones, so these rows only take part
            // in the reverse lookup in GetWindowsTimeZone.
            map.Add(new MapZone() { WindowsName = "UTC", Territory = "001", OlsonName = "Etc/GMT" });
            // GetWindowsTimeZone maps America/Danmarkshavn back to "UTC". On non-Windows systems,
            // GetWindowsTimeZones therefore turns a zone found under that id into a custom "UTC"
            // zone that keeps its rules.
            map.Add(new MapZone() { WindowsName = "UTC", Territory = "GL", OlsonName = "America/Danmarkshavn" });
            // This row holds two ids, so both Etc/GMT and Etc/UTC map back to "UTC".
            map.Add(new MapZone() { WindowsName = "UTC", Territory = "ZZ", OlsonName = "Etc/GMT Etc/UTC" });
            // GetOlsonTimeZones("GMT Standard Time") starts with Europe/London's alias line, seven
            // ids in all, so the "GG", "IM" and "JE" rows below add nothing new.
            map.Add(new MapZone() { WindowsName = "GMT Standard Time", Territory = "001", OlsonName = "Europe/London" });
            // WET reaches this row through the line "Atlantic/Canary WET" and maps to "GMT
            // Standard Time".
            map.Add(new MapZone() { WindowsName = "GMT Standard Time", Territory = "ES", OlsonName = "Atlantic/Canary" });
            // Only the older spelling Atlantic/Faeroe is listed here. Atlantic/Faroe reaches this
            // row through their shared alias line.
            map.Add(new MapZone() { WindowsName = "GMT Standard Time", Territory = "FO", OlsonName = "Atlantic/Faeroe" });
            map.Add(new MapZone() { WindowsName = "GMT Standard Time", Territory = "GB", OlsonName = "Europe/London" });
            map.Add(new MapZone() { WindowsName = "GMT Standard Time", Territory = "GG", OlsonName = "Europe/Guernsey" });
            map.Add(new MapZone() { WindowsName = "GMT Standard Time", Territory = "IE", OlsonName = "Europe/Dublin" });
            map.Add(new MapZone() { WindowsName = "GMT Standard Time", Territory = "IM", OlsonName = "Europe/Isle_of_Man" });
            map.Add(new MapZone() { WindowsName = "GMT Standard Time", Territory = "JE", OlsonName = "Europe/Jersey" });
            // Europe/Lisbon brings Portugal from its alias line. Atlantic/Madeira is on no line
            // and is added as itself.
            map.Add(new MapZone() { WindowsName = "GMT Standard Time", Territory = "PT", OlsonName = "Europe/Lisbon Atlantic/Madeira" });
            // "Greenwich" and "GMT" do not reach this name: both are tokens of the Etc/UTC line,
            // which meets the earlier "UTC" row first through Etc/GMT.
            map.Add(new MapZone() { WindowsName = "Greenwich Standard Time", Territory = "001", OlsonName = "Atlantic/Reykjavik" });
            // Africa/Ouagadougou is on the Africa/Abidjan line, so GetOlsonTimeZones adds that
            // whole line here, Atlantic/St_Helena included, after Atlantic/Reykjavik and Iceland.
            map.Add(new MapZone() { WindowsName = "Greenwich Standard Time", Territory = "BF", OlsonName = "Africa/Ouagadougou" });
            map.Add(new MapZone() { WindowsName = "Greenwich Standard Time", Territory = "CI", OlsonName = "Africa/Abidjan" });
            // Africa/Accra is on no alias line and is added as itself.
            map.Add(new MapZone() { WindowsName = "Greenwich Standard Time", Territory = "GH", OlsonName = "Africa/Accra" });
            map.Add(new MapZone() { WindowsName = "Greenwich Standard Time", Territory = "GM", OlsonName = "Africa/Banjul" });
            map.Add(new MapZone() { WindowsName = "Greenwich Standard Time", Territory = "GN", OlsonName = "Africa/Conakry" });
            map.Add(new MapZone() { WindowsName = "Greenwich Standard Time", Territory = "GW", OlsonName = "Africa/Bissau" });
            map.Add(new MapZone() { WindowsName = "Greenwich Standard Time", Territory = "IS", OlsonName = "Atlantic/Reykjavik" });
            map.Add(new MapZone() { WindowsName = "Greenwich Standard Time", Territory = "LR", OlsonName = "Africa/Monrovia" });
            map.Add(new MapZone() { WindowsName = "Greenwich Standard Time", Territory = "ML", OlsonName = "Africa/Bamako" });
            map.Add(new MapZone() { WindowsName = "Greenwich Standard Time", Territory = "MR", OlsonName = "Africa/Nouakchott" });
            map.Add(new MapZone() { WindowsName = "Greenwich Standard Time", Territory = "SH", OlsonName = "Atlantic/St_Helena" });
            map.Add(new MapZone() { WindowsName = "Greenwich Standard Time", Territory = "SL", OlsonName = "Africa/Freetown" });
            map.Add(new MapZone() { WindowsName = "Greenwich Standard Time", Territory = "SN", OlsonName = "Africa/Dakar" });
            map.Add(new MapZone() { WindowsName = "Greenwich Standard Time", Territory = "TG", OlsonName = "Africa/Lome" });
            // Europe/Berlin's alias line also holds MET, so GetWindowsTimeZone("MET") returns "W.
            // Europe Standard Time".
            map.Add(new MapZone() { WindowsName = "W. Europe Standard Time", Territory = "001", OlsonName = "Europe/Berlin" });
            map.Add(new MapZone() { WindowsName = "W. Europe Standard Time", Territory = "AD", OlsonName = "Europe/Andorra" });
            map.Add(new MapZone() { WindowsName = "W. Europe Standard Time", Territory = "AT", OlsonName = "Europe/Vienna" });
            // Europe/Zurich, Europe/Busingen and Europe/Vaduz share one alias line, and all map to
            // "W. Europe Standard Time" whichever row is reached first.
            map.Add(new MapZone() { WindowsName = "W. Europe Standard Time", Territory = "CH", OlsonName = "Europe/Zurich" });
            map.Add(new MapZone() { WindowsName = "W. Europe Standard Time", Territory = "DE", OlsonName = "Europe/Berlin Europe/Busingen" });
            map.Add(new MapZone() { WindowsName = "W. Europe Standard Time", Territory = "GI", OlsonName = "Europe/Gibraltar" });
            // Europe/Vatican and Europe/San_Marino are also on the Rome line, so GetOlsonTimeZones
            // adds them here, ahead of their own rows.
            map.Add(new MapZone() { WindowsName = "W. Europe Standard Time", Territory = "IT", OlsonName = "Europe/Rome" });
            map.Add(new MapZone() { WindowsName = "W. Europe Standard Time", Territory = "LI", OlsonName = "Europe/Vaduz" });
            map.Add(new MapZone() { WindowsName = "W. Europe Standard Time", Territory = "LU", OlsonName = "Europe/Luxembourg" });
            map.Add(new MapZone() { WindowsName = "W. Europe Standard Time", Territory = "MC", OlsonName = "Europe/Monaco" });
            map.Add(new MapZone() { WindowsName = "W. Europe Standard Time", Territory = "MT", OlsonName = "Europe/Malta" });
            map.Add(new MapZone() { WindowsName = "W. Europe Standard Time", Territory = "NL", OlsonName = "Europe/Amsterdam" });
            // Atlantic/Jan_Mayen has no row. Its line is headed by Europe/Oslo, which this row
            // holds, so it maps to "W. Europe Standard Time".
            map.Add(new MapZone() { WindowsName = "W. Europe Standard Time", Territory = "NO", OlsonName = "Europe/Oslo" });
            map.Add(new MapZone() { WindowsName = "W. Europe Standard Time", Territory = "SE", OlsonName = "Europe/Stockholm" });
            map.Add(new MapZone() { WindowsName = "W. Europe Standard Time", Territory = "SJ", OlsonName = "Arctic/Longyearbyen" });
            map.Add(new MapZone() { WindowsName = "W. Europe Standard Time", Territory = "SM", OlsonName = "Europe/San_Marino" });
            map.Add(new MapZone() { WindowsName = "W. Europe Standard Time", Territory = "VA", OlsonName = "Europe/Vatican" });
            // "Central Europe Standard Time" and "Central European Standard Time" are different
            // keys. Because names are compared whole, neither picks up the other's rows.
            map.Add(new MapZone() { WindowsName = "Central Europe Standard Time", Territory = "001", OlsonName = "Europe/Budapest" });
            map.Add(new MapZone() { WindowsName = "Central Europe Standard Time", Territory = "AL", OlsonName = "Europe/Tirane" });
            // Europe/Bratislava is on the Prague line, so it is added here and again, without
            // effect, at the "SK" row.
            map.Add(new MapZone() { WindowsName = "Central Europe Standard Time", Territory = "CZ", OlsonName = "Europe/Prague" });
            map.Add(new MapZone() { WindowsName = "Central Europe Standard Time", Territory = "HU", OlsonName = "Europe/Budapest" });
            map.Add(new MapZone() { WindowsName = "Central Europe Standard Time", Territory = "ME", OlsonName = "Europe/Podgorica" });
            map.Add(new MapZone() { WindowsName = "Central Europe Standard Time", Territory = "RS", OlsonName = "Europe/Belgrade" });
            map.Add(new MapZone() { WindowsName = "Central Europe Standard Time", Territory = "SI", OlsonName = "Europe/Ljubljana" });
            map.Add(new MapZone() { WindowsName = "Central Europe Standard Time", Territory = "SK", OlsonName = "Europe/Bratislava" });
            // GetOlsonTimeZone("Romance Standard Time") returns Europe/Paris from this row, and
            // CET maps back here through its alias line.
            map.Add(new MapZone() { WindowsName = "Romance Standard Time", Territory = "001", OlsonName = "Europe/Paris" });
            map.Add(new MapZone() { WindowsName = "Romance Standard Time", Territory = "BE", OlsonName = "Europe/Brussels" });
            map.Add(new MapZone() { WindowsName = "Romance Standard Time", Territory = "DK", OlsonName = "Europe/Copenhagen" });
            // Neither Europe/Madrid nor Africa/Ceuta is on an alias line, so both are added as
            // themselves.
            map.Add(new MapZone() { WindowsName = "Romance Standard Time", Territory = "ES", OlsonName = "Europe/Madrid Africa/Ceuta" });
            map.Add(new MapZone() { WindowsName = "Romance Standard Time", Territory = "FR", OlsonName = "Europe/Paris" });
            map.Add(new MapZone() { WindowsName = "Morocco Standard Time", Territory = "001", OlsonName = "Africa/Casablanca" });
            map.Add(new MapZone() { WindowsName = "Morocco Standard Time", Territory = "EH", OlsonName = "Africa/El_Aaiun" });
            map.Add(new MapZone() { WindowsName = "Morocco Standard Time", Territory = "MA", OlsonName = "Africa/Casablanca" });
            map.Add(new MapZone() { WindowsName = "Sao Tome Standard Time", Territory = "001", OlsonName = "Africa/Sao_Tome" });
            map.Add(new MapZone() { WindowsName = "Sao Tome Standard Time", Territory = "ST", OlsonName = "Africa/Sao_Tome" });
            map.Add(new MapZone() { WindowsName = "Central European Standard Time", Territory = "001", OlsonName = "Europe/Warsaw" });
            map.Add(new MapZone() { WindowsName = "Central European Standard Time", Territory = "BA", OlsonName = "Europe/Sarajevo" });
            map.Add(new MapZone() { WindowsName = "Central European Standard Time", Territory = "HR", OlsonName = "Europe/Zagreb" });
            map.Add(new MapZone() { WindowsName = "Central European Standard Time", Territory = "MK", OlsonName = "Europe/Skopje" });
            map.Add(new MapZone() { WindowsName = "Central European Standard Time", Territory = "PL", OlsonName = "Europe/Warsaw" });
            // Africa/Lagos heads an alias line of ten ids, several of which also have rows of
            // their own under this name and add nothing new there.
            map.Add(new MapZone() { WindowsName = "W. Central Africa Standard Time", Territory = "001", OlsonName = "Africa/Lagos" });
            map.Add(new MapZone() { WindowsName = "W. Central Africa Standard Time", Territory = "AO", OlsonName = "Africa/Luanda" });
            map.Add(new MapZone() { WindowsName = "W. Central Africa Standard Time", Territory = "BJ", OlsonName = "Africa/Porto-Novo" });
            map.Add(new MapZone() { WindowsName = "W. Central Africa Standard Time", Territory = "CD", OlsonName = "Africa/Kinshasa" });
            map.Add(new MapZone() { WindowsName = "W. Central Africa Standard Time", Territory = "CF", OlsonName = "Africa/Bangui" });
            map.Add(new MapZone() { WindowsName = "W. Central Africa Standard Time", Territory = "CG", OlsonName = "Africa/Brazzaville" });
            map.Add(new MapZone() { WindowsName = "W. Central Africa Standard Time", Territory = "CM", OlsonName = "Africa/Douala" });
            map.Add(new MapZone() { WindowsName = "W. Central Africa Standard Time", Territory = "DZ", OlsonName = "Africa/Algiers" });
            map.Add(new MapZone() { WindowsName = "W. Central Africa Standard Time", Territory = "GA", OlsonName = "Africa/Libreville" });
            map.Add(new MapZone() { WindowsName = "W. Central Africa Standard Time", Territory = "GQ", OlsonName = "Africa/Malabo" });
            map.Add(new MapZone() { WindowsName = "W. Central Africa Standard Time", Territory = "NE", OlsonName = "Africa/Niamey" });
            map.Add(new MapZone() { WindowsName = "W. Central Africa Standard Time", Territory = "NG", OlsonName = "Africa/Lagos" });
            map.Add(new MapZone() { WindowsName = "W. Central Africa Standard Time", Territory = "TD", OlsonName = "Africa/Ndjamena" });
            map.Add(new MapZone() { WindowsName = "W. Central Africa Standard Time", Territory = "TN", OlsonName = "Africa/Tunis" });
            // Etc/GMT-1 is one hour ahead of UTC under the POSIX sign convention used by Etc/GMT
            // ids.
            map.Add(new MapZone() { WindowsName = "W. Central Africa Standard Time", Territory = "ZZ", OlsonName = "Etc/GMT-1" });
            map.Add(new MapZone() { WindowsName = "Jordan Standard Time", Territory = "001", OlsonName = "Asia/Amman" });
            map.Add(new MapZone() { WindowsName = "Jordan Standard Time", Territory = "JO", OlsonName = "Asia/Amman" });
            map.Add(new MapZone() { WindowsName = "GTB Standard Time", Territory = "001", OlsonName = "Europe/Bucharest" });
            // Asia/Nicosia is listed here, so it maps straight to "GTB Standard Time".
            // Europe/Nicosia reaches the same row through the line "Asia/Nicosia Europe/Nicosia".
            map.Add(new MapZone() { WindowsName = "GTB Standard Time", Territory = "CY", OlsonName = "Asia/Famagusta Asia/Nicosia" });
            map.Add(new MapZone() { WindowsName = "GTB Standard Time", Territory = "GR", OlsonName = "Europe/Athens" });
            map.Add(new MapZone() { WindowsName = "GTB Standard Time", Territory = "RO", OlsonName = "Europe/Bucharest" });
            map.Add(new MapZone() { WindowsName = "Middle East Standard Time", Territory = "001", OlsonName = "Asia/Beirut" });
            map.Add(new MapZone() { WindowsName = "Middle East Standard Time", Territory = "LB", OlsonName = "Asia/Beirut" });
            // The alias "Egypt" reaches this row through the line "Africa/Cairo Egypt".
            map.Add(new MapZone() { WindowsName = "Egypt Standard Time", Territory = "001", OlsonName = "Africa/Cairo" });
            map.Add(new MapZone() { WindowsName = "Egypt Standard Time", Territory = "EG", OlsonName = "Africa/Cairo" });
            map.Add(new MapZone() { WindowsName = "E. Europe Standard Time", Territory = "001", OlsonName = "Europe/Chisinau" });
            map.Add(new MapZone() { WindowsName = "E. Europe Standard Time", Territory = "MD", OlsonName = "Europe/Chisinau" });
            map.Add(new MapZone() { WindowsName = "Syria Standard Time", Territory = "001", OlsonName = "Asia/Damascus" });
            map.Add(new MapZone() { WindowsName = "Syria Standard Time", Territory = "SY", OlsonName = "Asia/Damascus" });
            map.Add(new MapZone() { WindowsName = "West Bank Standard Time", Territory = "001", OlsonName = "Asia/Hebron" });
            // Asia/Hebron and Asia/Gaza are on no alias line and are added as themselves.
            map.Add(new MapZone() { WindowsName = "West Bank Standard Time", Territory = "PS", OlsonName = "Asia/Hebron Asia/Gaza" });
            // Africa/Johannesburg's line also holds Africa/Maseru and Africa/Mbabane, so the "LS"
            // and "SZ" rows add nothing new.
            map.Add(new MapZone() { WindowsName = "South Africa Standard Time", Territory = "001", OlsonName = "Africa/Johannesburg" });
            // Africa/Bujumbura is on the Africa/Maputo line, so that line of eight ids enters the
            // list here, before the "MZ" row that holds Africa/Maputo itself.
            map.Add(new MapZone() { WindowsName = "South Africa Standard Time", Territory = "BI", OlsonName = "Africa/Bujumbura" });
            map.Add(new MapZone() { WindowsName = "South Africa Standard Time", Territory = "BW", OlsonName = "Africa/Gaborone" });
            map.Add(new MapZone() { WindowsName = "South Africa Standard Time", Territory = "CD", OlsonName = "Africa/Lubumbashi" });
            map.Add(new MapZone() { WindowsName = "South Africa Standard Time", Territory = "LS", OlsonName = "Africa/Maseru" });
            map.Add(new MapZone() { WindowsName = "South Africa Standard Time", Territory = "MW", OlsonName = "Africa/Blantyre" });
            map.Add(new MapZone() { WindowsName = "South Africa Standard Time", Territory = "MZ", OlsonName = "Africa/Maputo" });
            map.Add(new MapZone() { WindowsName = "South Africa Standard Time", Territory = "RW", OlsonName = "Africa/Kigali" });
            map.Add(new MapZone() { WindowsName = "South Africa Standard Time", Territory = "SZ", OlsonName = "Africa/Mbabane" });
            map.Add(new MapZone() { WindowsName = "South Africa Standard Time", Territory = "ZA", OlsonName = "Africa/Johannesburg" });
            map.Add(new MapZone() { WindowsName = "South Africa Standard Time", Territory = "ZM", OlsonName = "Africa/Lusaka" });
            map.Add(new MapZone() { WindowsName = "South Africa Standard Time", Territory = "ZW", OlsonName = "Africa/Harare" });
            map.Add(new MapZone() { WindowsName = "South Africa Standard Time", Territory = "ZZ", OlsonName = "Etc/GMT-2" });
            map.Add(new MapZone() { WindowsName = "FLE Standard Time", Territory = "001", OlsonName = "Europe/Kiev" });
            // Europe/Mariehamn maps straight to "FLE Standard Time". GetOlsonTimeZones adds the
            // line "Europe/Helsinki Europe/Mariehamn" at this row, ahead of the "FI" row.
            map.Add(new MapZone() { WindowsName = "FLE Standard Time", Territory = "AX", OlsonName = "Europe/Mariehamn" });
            map.Add(new MapZone() { WindowsName = "FLE Standard Time", Territory = "BG", OlsonName = "Europe/Sofia" });
            map.Add(new MapZone() { WindowsName = "FLE Standard Time", Territory = "EE", OlsonName = "Europe/Tallinn" });
            map.Add(new MapZone() { WindowsName = "FLE Standard Time", Territory = "FI", OlsonName = "Europe/Helsinki" });
            map.Add(new MapZone() { WindowsName = "FLE Standard Time", Territory = "LT", OlsonName = "Europe/Vilnius" });
            map.Add(new MapZone() { WindowsName = "FLE Standard Time", Territory = "LV", OlsonName = "Europe/Riga" });
            // Europe/Kiev, Europe/Uzhgorod and Europe/Zaporozhye are on no alias line and are
            // added as themselves.
            map.Add(new MapZone() { WindowsName = "FLE Standard Time", Territory = "UA", OlsonName = "Europe/Kiev Europe/Uzhgorod Europe/Zaporozhye" });
            // Asia/Tel_Aviv and Israel reach this row through the Asia/Jerusalem alias line.
            map.Add(new MapZone() { WindowsName = "Israel Standard Time", Territory = "001", OlsonName = "Asia/Jerusalem" });
            map.Add(new MapZone() { WindowsName = "Israel Standard Time", Territory = "IL", OlsonName = "Asia/Jerusalem" });
            map.Add(new MapZone() { WindowsName = "Kaliningrad Standard Time", Territory = "001", OlsonName = "Europe/Kaliningrad" });
            map.Add(new MapZone() { WindowsName = "Kaliningrad Standard Time", Territory = "RU", OlsonName = "Europe/Kaliningrad" });
            map.Add(new MapZone() { WindowsName = "Sudan Standard Time", Territory = "001", OlsonName = "Africa/Khartoum" });
            map.Add(new MapZone() { WindowsName = "Sudan Standard Time", Territory = "SD", OlsonName = "Africa/Khartoum" });
            map.Add(new MapZone() { WindowsName = "Libya Standard Time", Territory = "001", OlsonName = "Africa/Tripoli" });
            map.Add(new MapZone() { WindowsName = "Libya Standard Time", Territory = "LY", OlsonName = "Africa/Tripoli" });
            map.Add(new MapZone() { WindowsName = "Namibia Standard Time", Territory = "001", OlsonName = "Africa/Windhoek" });
            map.Add(new MapZone() { WindowsName = "Namibia Standard Time", Territory = "NA", OlsonName = "Africa/Windhoek" });
            map.Add(new MapZone() { WindowsName = "Arabic Standard Time", Territory = "001", OlsonName = "Asia/Baghdad" });
            map.Add(new MapZone() { WindowsName = "Arabic Standard Time", Territory = "IQ", OlsonName = "Asia/Baghdad" });
            // Asia/Istanbul and Turkey reach this row through the Europe/Istanbul alias line.
            map.Add(new MapZone() { WindowsName = "Turkey Standard Time", Territory = "001", OlsonName = "Europe/Istanbul" });
            map.Add(new MapZone() { WindowsName = "Turkey Standard Time", Territory = "TR", OlsonName = "Europe/Istanbul" });
            // Asia/Riyadh's line also holds Asia/Aden and Asia/Kuwait, and the "BH" row's
            // Asia/Bahrain pulls in the Asia/Qatar line.
            map.Add(new MapZone() { WindowsName = "Arab Standard Time", Territory = "001", OlsonName = "Asia/Riyadh" });
            map.Add(new MapZone() { WindowsName = "Arab Standard Time", Territory = "BH", OlsonName = "Asia/Bahrain" });
            map.Add(new MapZone() { WindowsName = "Arab Standard Time", Territory = "KW", OlsonName = "Asia/Kuwait" });
            map.Add(new MapZone() { WindowsName = "Arab Standard Time", Territory = "QA", OlsonName = "Asia/Qatar" });
            map.Add(new MapZone() { WindowsName = "Arab Standard Time", Territory = "SA", OlsonName = "Asia/Riyadh" });
            map.Add(new MapZone() { WindowsName = "Arab Standard Time", Territory = "YE", OlsonName = "Asia/Aden" });
            map.Add(new MapZone() { WindowsName = "Belarus Standard Time", Territory = "001", OlsonName = "Europe/Minsk" });
            map.Add(new MapZone() { WindowsName = "Belarus Standard Time", Territory = "BY", OlsonName = "Europe/Minsk" });
            // W-SU reaches this row through the line "Europe/Moscow W-SU" and maps to "Russian
            // Standard Time".
            map.Add(new MapZone() { WindowsName = "Russian Standard Time", Territory = "001", OlsonName = "Europe/Moscow" });
            map.Add(new MapZone() { WindowsName = "Russian Standard Time", Territory = "RU", OlsonName = "Europe/Moscow Europe/Kirov Europe/Volgograd" });
            map.Add(new MapZone() { WindowsName = "Russian Standard Time", Territory = "UA", OlsonName = "Europe/Simferopol" });
            map.Add(new MapZone() { WindowsName = "E. Africa Standard Time", Territory = "001", OlsonName = "Africa/Nairobi" });
            map.Add(new MapZone() { WindowsName = "E. Africa Standard Time", Territory = "AQ", OlsonName = "Antarctica/Syowa" });
            map.Add(new MapZone() { WindowsName = "E. Africa Standard Time", Territory = "DJ", OlsonName = "Africa/Djibouti" });
            // Only Africa/Asmera is listed here. Africa/Asmara is on the Nairobi line, which meets
            // the first row of this name, so both map to "E. Africa Standard Time".
            map.Add(new MapZone() { WindowsName = "E. Africa Standard Time", Territory = "ER", OlsonName = "Africa/Asmera" });
            map.Add(new MapZone() { WindowsName = "E. Africa Standard Time", Territory = "ET", OlsonName = "Africa/Addis_Ababa" });
            map.Add(new MapZone() { WindowsName = "E. Africa Standard Time", Territory = "KE", OlsonName = "Africa/Nairobi" });
            map.Add(new MapZone() { WindowsName = "E. Africa Standard Time", Territory = "KM", OlsonName = "Indian/Comoro" });
            map.Add(new MapZone() { WindowsName = "E. Africa Standard Time", Territory = "MG", OlsonName = "Indian/Antananarivo" });
            map.Add(new MapZone() { WindowsName = "E. Africa Standard Time", Territory = "SO", OlsonName = "Africa/Mogadishu" });
            map.Add(new MapZone() { WindowsName = "E. Africa Standard Time", Territory = "SS", OlsonName = "Africa/Juba" });
            map.Add(new MapZone() { WindowsName = "E. Africa Standard Time", Territory = "TZ", OlsonName = "Africa/Dar_es_Salaam" });
            map.Add(new MapZone() { WindowsName = "E. Africa Standard Time", Territory = "UG", OlsonName = "Africa/Kampala" });
            map.Add(new MapZone() { WindowsName = "E. Africa Standard Time", Territory = "YT", OlsonName = "Indian/Mayotte" });
            map.Add(new MapZone() { WindowsName = "E. Africa Standard Time", Territory = "ZZ", OlsonName = "Etc/GMT-3" });
            // The alias "Iran" reaches this row through the line "Asia/Tehran Iran".
            map.Add(new MapZone() { WindowsName = "Iran Standard Time", Territory = "001", OlsonName = "Asia/Tehran" });
            map.Add(new MapZone() { WindowsName = "Iran Standard Time", Territory = "IR", OlsonName = "Asia/Tehran" });
            // Asia/Muscat is on the Dubai line, so it is added at this row and again, without
            // effect, at the "OM" row.
            map.Add(new MapZone() { WindowsName = "Arabian Standard Time", Territory = "001", OlsonName = "Asia/Dubai" });
            map.Add(new MapZone() { WindowsName = "Arabian Standard Time", Territory = "AE", OlsonName = "Asia/Dubai" });
            map.Add(new MapZone() { WindowsName = "Arabian Standard Time", Territory = "OM", OlsonName = "Asia/Muscat" });
            map.Add(new MapZone() { WindowsName = "Arabian Standard Time", Territory = "ZZ", OlsonName = "Etc/GMT-4" });
            map.Add(new MapZone() { WindowsName = "Astrakhan Standard Time", Territory = "001", OlsonName = "Europe/Astrakhan" });
            map.Add(new MapZone() { WindowsName = "Astrakhan Standard Time", Territory = "RU", OlsonName = "Europe/Astrakhan Europe/Ulyanovsk" });
            map.Add(new MapZone() { WindowsName = "Azerbaijan Standard Time", Territory = "001", OlsonName = "Asia/Baku" });
            map.Add(new MapZone() { WindowsName = "Azerbaijan Standard Time", Territory = "AZ", OlsonName = "Asia/Baku" });
            map.Add(new MapZone() { WindowsName = "Russia Time Zone 3", Territory = "001", OlsonName = "Europe/Samara" });
            map.Add(new MapZone() { WindowsName = "Russia Time Zone 3", Territory = "RU", OlsonName = "Europe/Samara" });
            map.Add(new MapZone() { WindowsName = "Mauritius Standard Time", Territory = "001", OlsonName = "Indian/Mauritius" });
            map.Add(new MapZone() { WindowsName = "Mauritius Standard Time", Territory = "MU", OlsonName = "Indian/Mauritius" });
            map.Add(new MapZone() { WindowsName = "Mauritius Standard Time", Territory = "RE", OlsonName = "Indian/Reunion" });
            map.Add(new MapZone() { WindowsName = "Mauritius Standard Time", Territory = "SC", OlsonName = "Indian/Mahe" });
            map.Add(new MapZone() { WindowsName = "Saratov Standard Time", Territory = "001", OlsonName = "Europe/Saratov" });
            map.Add(new MapZone() { WindowsName = "Saratov Standard Time", Territory = "RU", OlsonName = "Europe/Saratov" });
            map.Add(new MapZone() { WindowsName = "Georgian Standard Time", Territory = "001", OlsonName = "Asia/Tbilisi" });
            map.Add(new MapZone() { WindowsName = "Georgian Standard Time", Territory = "GE", OlsonName = "Asia/Tbilisi" });
            map.Add(new MapZone() { WindowsName = "Caucasus Standard Time", Territory = "001", OlsonName = "Asia/Yerevan" });
            map.Add(new MapZone() { WindowsName = "Caucasus Standard Time", Territory = "AM", OlsonName = "Asia/Yerevan" });
            map.Add(new MapZone() { WindowsName = "Afghanistan Standard Time", Territory = "001", OlsonName = "Asia/Kabul" });
            map.Add(new MapZone() { WindowsName = "Afghanistan Standard Time", Territory = "AF", OlsonName = "Asia/Kabul" });
            map.Add(new MapZone() { WindowsName = "West Asia Standard Time", Territory = "001", OlsonName = "Asia/Tashkent" });
            map.Add(new MapZone() { WindowsName = "West Asia Standard Time", Territory = "AQ", OlsonName = "Antarctica/Mawson" });
            // None of these four ids is on an alias line, so each is added as itself.
            map.Add(new MapZone() { WindowsName = "West Asia Standard Time", Territory = "KZ", OlsonName = "Asia/Oral Asia/Aqtau Asia/Aqtobe Asia/Atyrau" });
            map.Add(new MapZone() { WindowsName = "West Asia Standard Time", Territory = "MV", OlsonName = "Indian/Maldives" });
            map.Add(new MapZone() { WindowsName = "West Asia Standard Time", Territory = "TF", OlsonName = "Indian/Kerguelen" });
            map.Add(new MapZone() { WindowsName = "West Asia Standard Time", Territory = "TJ", OlsonName = "Asia/Dushanbe" });
            // Asia/Ashkhabad reaches this row through the line "Asia/Ashgabat Asia/Ashkhabad".
            map.Add(new MapZone() { WindowsName = "West Asia Standard Time", Territory = "TM", OlsonName = "Asia/Ashgabat" });
            map.Add(new MapZone() { WindowsName = "West Asia Standard Time", Territory = "UZ", OlsonName = "Asia/Tashkent Asia/Samarkand" });
            map.Add(new MapZone() { WindowsName = "West Asia Standard Time", Territory = "ZZ", OlsonName = "Etc/GMT-5" });
            map.Add(new MapZone() { WindowsName = "Ekaterinburg Standard Time", Territory = "001", OlsonName = "Asia/Yekaterinburg" });
            map.Add(new MapZone() { WindowsName = "Ekaterinburg Standard Time", Territory = "RU", OlsonName = "Asia/Yekaterinburg" });
            map.Add(new MapZone() { WindowsName = "Pakistan Standard Time", Territory = "001", OlsonName = "Asia/Karachi" });
            map.Add(new MapZone() { WindowsName = "Pakistan Standard Time", Territory = "PK", OlsonName = "Asia/Karachi" });
            map.Add(new MapZone() { WindowsName = "India Standard Time", Territory = "001", OlsonName = "Asia/Calcutta" });
            map.Add(new MapZone() { WindowsName = "India Standard Time", Territory = "IN", OlsonName = "Asia/Calcutta" });
            map.Add(new MapZone() { WindowsName = "Sri Lanka Standard Time", Territory = "001", OlsonName = "Asia/Colombo" });
            map.Add(new MapZone() { WindowsName = "Sri Lanka Standard Time", Territory = "LK", OlsonName = "Asia/Colombo" });
            // Only Asia/Katmandu is listed, so Asia/Kathmandu maps here through their shared alias
            // line.
            map.Add(new MapZone() { WindowsName = "Nepal Standard Time", Territory = "001", OlsonName = "Asia/Katmandu" });
            map.Add(new MapZone() { WindowsName = "Nepal Standard Time", Territory = "NP", OlsonName = "Asia/Katmandu" });
            map.Add(new MapZone() { WindowsName = "Central Asia Standard Time", Territory = "001", OlsonName = "Asia/Almaty" });
            map.Add(new MapZone() { WindowsName = "Central Asia Standard Time", Territory = "AQ", OlsonName = "Antarctica/Vostok" });
            // Asia/Kashgar reaches this row through the Asia/Urumqi line and maps to "Central Asia
            // Standard Time".
            map.Add(new MapZone() { WindowsName = "Central Asia Standard Time", Territory = "CN", OlsonName = "Asia/Urumqi" });
            map.Add(new MapZone() { WindowsName = "Central Asia Standard Time", Territory = "IO", OlsonName = "Indian/Chagos" });
            map.Add(new MapZone() { WindowsName = "Central Asia Standard Time", Territory = "KG", OlsonName = "Asia/Bishkek" });
            map.Add(new MapZone() { WindowsName = "Central Asia Standard Time", Territory = "KZ", OlsonName = "Asia/Almaty Asia/Qyzylorda" });
            map.Add(new MapZone() { WindowsName = "Central Asia Standard Time", Territory = "ZZ", OlsonName = "Etc/GMT-6" });
            map.Add(new MapZone() { WindowsName = "Bangladesh Standard Time", Territory = "001", OlsonName = "Asia/Dhaka" });
            map.Add(new MapZone() { WindowsName = "Bangladesh Standard Time", Territory = "BD", OlsonName = "Asia/Dhaka" });
            // Asia/Thimbu reaches this row through the Asia/Thimphu line and maps to "Bangladesh
            // Standard Time".
            map.Add(new MapZone() { WindowsName = "Bangladesh Standard Time", Territory = "BT", OlsonName = "Asia/Thimphu" });
            map.Add(new MapZone() { WindowsName = "Omsk Standard Time", Territory = "001", OlsonName = "Asia/Omsk" });
            map.Add(new MapZone() { WindowsName = "Omsk Standard Time", Territory = "RU", OlsonName = "Asia/Omsk" });
            // Only Asia/Rangoon is listed, so Asia/Yangon maps here through their shared alias
            // line.
            map.Add(new MapZone() { WindowsName = "Myanmar Standard Time", Territory = "001", OlsonName = "Asia/Rangoon" });
            map.Add(new MapZone() { WindowsName = "Myanmar Standard Time", Territory = "CC", OlsonName = "Indian/Cocos" });
            map.Add(new MapZone() { WindowsName = "Myanmar Standard Time", Territory = "MM", OlsonName = "Asia/Rangoon" });
            // Asia/Bangkok's line also holds Asia/Phnom_Penh and Asia/Vientiane, so the "KH" and
            // "LA" rows add nothing new.
            map.Add(new MapZone() { WindowsName = "SE Asia Standard Time", Territory = "001", OlsonName = "Asia/Bangkok" });
            map.Add(new MapZone() { WindowsName = "SE Asia Standard Time", Territory = "AQ", OlsonName = "Antarctica/Davis" });
            map.Add(new MapZone() { WindowsName = "SE Asia Standard Time", Territory = "CX", OlsonName = "Indian/Christmas" });
            map.Add(new MapZone() { WindowsName = "SE Asia Standard Time", Territory = "ID", OlsonName = "Asia/Jakarta Asia/Pontianak" });
            map.Add(new MapZone() { WindowsName = "SE Asia Standard Time", Territory = "KH", OlsonName = "Asia/Phnom_Penh" });
            map.Add(new MapZone() { WindowsName = "SE Asia Standard Time", Territory = "LA", OlsonName = "Asia/Vientiane" });
            map.Add(new MapZone() { WindowsName = "SE Asia Standard Time", Territory = "TH", OlsonName = "Asia/Bangkok" });
            // Only Asia/Saigon is listed, so Asia/Ho_Chi_Minh maps to "SE Asia Standard Time"
            // through their shared alias line.
            map.Add(new MapZone() { WindowsName = "SE Asia Standard Time", Territory = "VN", OlsonName = "Asia/Saigon" });
            map.Add(new MapZone() { WindowsName = "SE Asia Standard Time", Territory = "ZZ", OlsonName = "Etc/GMT-7" });
            map.Add(new MapZone() { WindowsName = "Altai Standard Time", Territory = "001", OlsonName = "Asia/Barnaul" });
            map.Add(new MapZone() { WindowsName = "Altai Standard Time", Territory = "RU", OlsonName = "Asia/Barnaul" });
            map.Add(new MapZone() { WindowsName = "W. Mongolia Standard Time", Territory = "001", OlsonName = "Asia/Hovd" });
            map.Add(new MapZone() { WindowsName = "W. Mongolia Standard Time", Territory = "MN", OlsonName = "Asia/Hovd" });
            map.Add(new MapZone() { WindowsName = "North Asia Standard Time", Territory = "001", OlsonName = "Asia/Krasnoyarsk" });
            map.Add(new MapZone() { WindowsName = "North Asia Standard Time", Territory = "RU", OlsonName = "Asia/Krasnoyarsk Asia/Novokuznetsk" });
            map.Add(new MapZone() { WindowsName = "N. Central Asia Standard Time", Territory = "001", OlsonName = "Asia/Novosibirsk" });
            map.Add(new MapZone() { WindowsName = "N. Central Asia Standard Time", Territory = "RU", OlsonName = "Asia/Novosibirsk" });
            map.Add(new MapZone() { WindowsName = "Tomsk Standard Time", Territory = "001", OlsonName = "Asia/Tomsk" });
            map.Add(new MapZone() { WindowsName = "Tomsk Standard Time", Territory = "RU", OlsonName = "Asia/Tomsk" });
            // Asia/Chongqing, Asia/Chungking, Asia/Harbin and PRC reach this row through the
            // Asia/Shanghai line.
            map.Add(new MapZone() { WindowsName = "China Standard Time", Territory = "001", OlsonName = "Asia/Shanghai" });
            map.Add(new MapZone() { WindowsName = "China Standard Time", Territory = "CN", OlsonName = "Asia/Shanghai" });
            // Hongkong reaches this row through the Asia/Hong_Kong alias line.
            map.Add(new MapZone() { WindowsName = "China Standard Time", Territory = "HK", OlsonName = "Asia/Hong_Kong" });
            // Asia/Macao reaches this row through the line "Asia/Macau Asia/Macao".
            map.Add(new MapZone() { WindowsName = "China Standard Time", Territory = "MO", OlsonName = "Asia/Macau" });
            map.Add(new MapZone() { WindowsName = "North Asia East Standard Time", Territory = "001", OlsonName = "Asia/Irkutsk" });
            map.Add(new MapZone() { WindowsName = "North Asia East Standard Time", Territory = "RU", OlsonName = "Asia/Irkutsk" });
            // The alias "Singapore" is a whole token of the Asia/Singapore line, so it maps here.
            map.Add(new MapZone() { WindowsName = "Singapore Standard Time", Territory = "001", OlsonName = "Asia/Singapore" });
            map.Add(new MapZone() { WindowsName = "Singapore Standard Time", Territory = "BN", OlsonName = "Asia/Brunei" });
            // Asia/Ujung_Pandang reaches this row through the Asia/Makassar line and maps to
            // "Singapore Standard Time".
            map.Add(new MapZone() { WindowsName = "Singapore Standard Time", Territory = "ID", OlsonName = "Asia/Makassar" });
            map.Add(new MapZone() { WindowsName = "Singapore Standard Time", Territory = "MY", OlsonName = "Asia/Kuala_Lumpur Asia/Kuching" });
            map.Add(new MapZone() { WindowsName = "Singapore Standard Time", Territory = "PH", OlsonName = "Asia/Manila" });
            map.Add(new MapZone() { WindowsName = "Singapore Standard Time", Territory = "SG", OlsonName = "Asia/Singapore" });
            map.Add(new MapZone() { WindowsName = "Singapore Standard Time", Territory = "ZZ", OlsonName = "Etc/GMT-8" });
            // Australia/West reaches this row through the Australia/Perth alias line.
            map.Add(new MapZone() { WindowsName = "W. Australia Standard Time", Territory = "001", OlsonName = "Australia/Perth" });
            map.Add(new MapZone() { WindowsName = "W. Australia Standard Time", Territory = "AQ", OlsonName = "Antarctica/Casey" });
            map.Add(new MapZone() { WindowsName = "W. Australia Standard Time", Territory = "AU", OlsonName = "Australia/Perth" });
            // ROC reaches this row through the Asia/Taipei alias line.
            map.Add(new MapZone() { WindowsName = "Taipei Standard Time", Territory = "001", OlsonName = "Asia/Taipei" });
            map.Add(new MapZone() { WindowsName = "Taipei Standard Time", Territory = "TW", OlsonName = "Asia/Taipei" });
            // Asia/Ulan_Bator reaches this row through the Asia/Ulaanbaatar alias line.
            map.Add(new MapZone() { WindowsName = "Ulaanbaatar Standard Time", Territory = "001", OlsonName = "Asia/Ulaanbaatar" });
            map.Add(new MapZone() { WindowsName = "Ulaanbaatar Standard Time", Territory = "MN", OlsonName = "Asia/Ulaanbaatar Asia/Choibalsan" });
            map.Add(new MapZone() { WindowsName = "Aus Central W. Standard Time", Territory = "001", OlsonName = "Australia/Eucla" });
            map.Add(new MapZone() { WindowsName = "Aus Central W. Standard Time", Territory = "AU", OlsonName = "Australia/Eucla" });
            map.Add(new MapZone() { WindowsName = "Transbaikal Standard Time", Territory = "001", OlsonName = "Asia/Chita" });
            map.Add(new MapZone() { WindowsName = "Transbaikal Standard Time", Territory = "RU", OlsonName = "Asia/Chita" });
            // Japan reaches this row through the Asia/Tokyo alias line.
            map.Add(new MapZone() { WindowsName = "Tokyo Standard Time", Territory = "001", OlsonName = "Asia/Tokyo" });
            map.Add(new MapZone() { WindowsName = "Tokyo Standard Time", Territory = "ID", OlsonName = "Asia/Jayapura" });
            map.Add(new MapZone() { WindowsName = "Tokyo Standard Time", Territory = "JP", OlsonName = "Asia/Tokyo" });
            map.Add(new MapZone() { WindowsName = "Tokyo Standard Time", Territory = "PW", OlsonName = "Pacific/Palau" });
            map.Add(new MapZone() { WindowsName = "Tokyo Standard Time", Territory = "TL", OlsonName = "Asia/Dili" });
            map.Add(new MapZone() { WindowsName = "Tokyo Standard Time", Territory = "ZZ", OlsonName = "Etc/GMT-9" });
            map.Add(new MapZone() { WindowsName = "North Korea Standard Time", Territory = "001", OlsonName = "Asia/Pyongyang" });
            map.Add(new MapZone() { WindowsName = "North Korea Standard Time", Territory = "KP", OlsonName = "Asia/Pyongyang" });
            // ROK reaches this row through the Asia/Seoul alias line.
            map.Add(new MapZone() { WindowsName = "Korea Standard Time", Territory = "001", OlsonName = "Asia/Seoul" });
            map.Add(new MapZone() { WindowsName = "Korea Standard Time", Territory = "KR", OlsonName = "Asia/Seoul" });
            map.Add(new MapZone() { WindowsName = "Yakutsk Standard Time", Territory = "001", OlsonName = "Asia/Yakutsk" });
            map.Add(new MapZone() { WindowsName = "Yakutsk Standard Time", Territory = "RU", OlsonName = "Asia/Yakutsk Asia/Khandyga" });
            map.Add(new MapZone() { WindowsName = "Cen. Australia Standard Time", Territory = "001", OlsonName = "Australia/Adelaide" });
            // GetOlsonTimeZones("Cen. Australia Standard Time") yields Australia/Adelaide,
            // Australia/South, Australia/Broken_Hill and Australia/Yancowinna, in that order.
            map.Add(new MapZone() { WindowsName = "Cen. Australia Standard Time", Territory = "AU", OlsonName = "Australia/Adelaide Australia/Broken_Hill" });
            // Australia/North reaches this row through the Australia/Darwin alias line.
            map.Add(new MapZone() { WindowsName = "AUS Central Standard Time", Territory = "001", OlsonName = "Australia/Darwin" });
            map.Add(new MapZone() { WindowsName = "AUS Central Standard Time", Territory = "AU", OlsonName = "Australia/Darwin" });
            map.Add(new MapZone() { WindowsName = "E. Australia Standard Time", Territory = "001", OlsonName = "Australia/Brisbane" });
            // Australia/Lindeman is on no alias line and is added as itself.
            map.Add(new MapZone() { WindowsName = "E. Australia Standard Time", Territory = "AU", OlsonName = "Australia/Brisbane Australia/Lindeman" });
            map.Add(new MapZone() { WindowsName = "AUS Eastern Standard Time", Territory = "001", OlsonName = "Australia/Sydney" });
            // Australia/NSW and Australia/Victoria reach this row, through the Sydney and
            // Melbourne lines, and map to "AUS Eastern Standard Time".
            map.Add(new MapZone() { WindowsName = "AUS Eastern Standard Time", Territory = "AU", OlsonName = "Australia/Sydney Australia/Melbourne" });
            map.Add(new MapZone() { WindowsName = "West Pacific Standard Time", Territory = "001", OlsonName = "Pacific/Port_Moresby" });
            map.Add(new MapZone() { WindowsName = "West Pacific Standard Time", Territory = "AQ", OlsonName = "Antarctica/DumontDUrville" });
            // Only Pacific/Truk is listed, so Pacific/Chuuk and Pacific/Yap map here through their
            // shared line.
            map.Add(new MapZone() { WindowsName = "West Pacific Standard Time", Territory = "FM", OlsonName = "Pacific/Truk" });
            // Pacific/Saipan is on the Guam line, so it is added here and again, without effect,
            // at the "MP" row.
            map.Add(new MapZone() { WindowsName = "West Pacific Standard Time", Territory = "GU", OlsonName = "Pacific/Guam" });
            map.Add(new MapZone() { WindowsName = "West Pacific Standard Time", Territory = "MP", OlsonName = "Pacific/Saipan" });
            map.Add(new MapZone() { WindowsName = "West Pacific Standard Time", Territory = "PG", OlsonName = "Pacific/Port_Moresby" });
            map.Add(new MapZone() { WindowsName = "West Pacific Standard Time", Territory = "ZZ", OlsonName = "Etc/GMT-10" });
            map.Add(new MapZone() { WindowsName = "Tasmania Standard Time", Territory = "001", OlsonName = "Australia/Hobart" });
            // Australia/Currie is on no alias line and is added as itself, after the
            // Australia/Hobart line.
            map.Add(new MapZone() { WindowsName = "Tasmania Standard Time", Territory = "AU", OlsonName = "Australia/Hobart Australia/Currie" });
            map.Add(new MapZone() { WindowsName = "Vladivostok Standard Time", Territory = "001", OlsonName = "Asia/Vladivostok" });
            map.Add(new MapZone() { WindowsName = "Vladivostok Standard Time", Territory = "RU", OlsonName = "Asia/Vladivostok Asia/Ust-Nera" });
            // Australia/LHI reaches this row through the Australia/Lord_Howe line.
            map.Add(new MapZone() { WindowsName = "Lord Howe Standard Time", Territory = "001", OlsonName = "Australia/Lord_Howe" });
            map.Add(new MapZone() { WindowsName = "Lord Howe Standard Time", Territory = "AU", OlsonName = "Australia/Lord_Howe" });
            map.Add(new MapZone() { WindowsName = "Bougainville Standard Time", Territory = "001", OlsonName = "Pacific/Bougainville" });
            map.Add(new MapZone() { WindowsName = "Bougainville Standard Time", Territory = "PG", OlsonName = "Pacific/Bougainville" });
            map.Add(new MapZone() { WindowsName = "Russia Time Zone 10", Territory = "001", OlsonName = "Asia/Srednekolymsk" });
            map.Add(new MapZone() { WindowsName = "Russia Time Zone 10", Territory = "RU", OlsonName = "Asia/Srednekolymsk" });
            map.Add(new MapZone() { WindowsName = "Magadan Standard Time", Territory = "001", OlsonName = "Asia/Magadan" });
            map.Add(new MapZone() { WindowsName = "Magadan Standard Time", Territory = "RU", OlsonName = "Asia/Magadan" });
            map.Add(new MapZone() { WindowsName = "Norfolk Standard Time", Territory = "001", OlsonName = "Pacific/Norfolk" });
            map.Add(new MapZone() { WindowsName = "Norfolk Standard Time", Territory = "NF", OlsonName = "Pacific/Norfolk" });
            map.Add(new MapZone() { WindowsName = "Sakhalin Standard Time", Territory = "001", OlsonName = "Asia/Sakhalin" });
            map.Add(new MapZone() { WindowsName = "Sakhalin Standard Time", Territory = "RU", OlsonName = "Asia/Sakhalin" });
            map.Add(new MapZone() { WindowsName = "Central Pacific Standard Time", Territory = "001", OlsonName = "Pacific/Guadalcanal" });
            map.Add(new MapZone() { WindowsName = "Central Pacific Standard Time", Territory = "AU", OlsonName = "Antarctica/Macquarie" });
            // Pacific/Pohnpei reaches this row through the line "Pacific/Pohnpei Pacific/Ponape"
            // and maps to "Central Pacific Standard Time".
            map.Add(new MapZone() { WindowsName = "Central Pacific Standard Time", Territory = "FM", OlsonName = "Pacific/Ponape Pacific/Kosrae" });
            map.Add(new MapZone() { WindowsName = "Central Pacific Standard Time", Territory = "NC", OlsonName = "Pacific/Noumea" });
            map.Add(new MapZone() { WindowsName = "Central Pacific Standard Time", Territory = "SB", OlsonName = "Pacific/Guadalcanal" });
            map.Add(new MapZone() { WindowsName = "Central Pacific Standard Time", Territory = "VU", OlsonName = "Pacific/Efate" });
            map.Add(new MapZone() { WindowsName = "Central Pacific Standard Time", Territory = "ZZ", OlsonName = "Etc/GMT-11" });
            map.Add(new MapZone() { WindowsName = "Russia Time Zone 11", Territory = "001", OlsonName = "Asia/Kamchatka" });
            map.Add(new MapZone() { WindowsName = "Russia Time Zone 11", Territory = "RU", OlsonName = "Asia/Kamchatka Asia/Anadyr" });
            // NZ, Antarctica/South_Pole and Antarctica/McMurdo share the Pacific/Auckland line, so
            // they all map to "New Zealand Standard Time".
            map.Add(new MapZone() { WindowsName = "New Zealand Standard Time", Territory = "001", OlsonName = "Pacific/Auckland" });
            map.Add(new MapZone() { WindowsName = "New Zealand Standard Time", Territory = "AQ", OlsonName = "Antarctica/McMurdo" });
            map.Add(new MapZone() { WindowsName = "New Zealand Standard Time", Territory = "NZ", OlsonName = "Pacific/Auckland" });
            // Etc/GMT-12 is twelve hours ahead of UTC under the POSIX sign convention used by
            // Etc/GMT ids.
            map.Add(new MapZone() { WindowsName = "UTC+12", Territory = "001", OlsonName = "Etc/GMT-12" });
            map.Add(new MapZone() { WindowsName = "UTC+12", Territory = "KI", OlsonName = "Pacific/Tarawa" });
            // Kwajalein reaches this row through the line "Pacific/Kwajalein Kwajalein" and maps
            // to "UTC+12".
            map.Add(new MapZone() { WindowsName = "UTC+12", Territory = "MH", OlsonName = "Pacific/Majuro Pacific/Kwajalein" });
            map.Add(new MapZone() { WindowsName = "UTC+12", Territory = "NR", OlsonName = "Pacific/Nauru" });
            map.Add(new MapZone() { WindowsName = "UTC+12", Territory = "TV", OlsonName = "Pacific/Funafuti" });
            map.Add(new MapZone() { WindowsName = "UTC+12", Territory = "UM", OlsonName = "Pacific/Wake" });
            map.Add(new MapZone() { WindowsName = "UTC+12", Territory = "WF", OlsonName = "Pacific/Wallis" });
            map.Add(new MapZone() { WindowsName = "UTC+12", Territory = "ZZ", OlsonName = "Etc/GMT-12" });
            map.Add(new MapZone() { WindowsName = "Fiji Standard Time", Territory = "001", OlsonName = "Pacific/Fiji" });
            map.Add(new MapZone() { WindowsName = "Fiji Standard Time", Territory = "FJ", OlsonName = "Pacific/Fiji" });
            // GetOlsonTimeZones("Chatham Islands Standard Time") yields Pacific/Chatham and
            // NZ-CHAT from their alias line.
            map.Add(new MapZone() { WindowsName = "Chatham Islands Standard Time", Territory = "001", OlsonName = "Pacific/Chatham" });
            map.Add(new MapZone() { WindowsName = "Chatham Islands Standard Time", Territory = "NZ", OlsonName = "Pacific/Chatham" });
            map.Add(new MapZone() { WindowsName = "UTC+13", Territory = "001", OlsonName = "Etc/GMT-13" });
            // Pacific/Enderbury and Pacific/Fakaofo are on no alias line and are added as
            // themselves.
            map.Add(new MapZone() { WindowsName = "UTC+13", Territory = "KI", OlsonName = "Pacific/Enderbury" });
            map.Add(new MapZone() { WindowsName = "UTC+13", Territory = "TK", OlsonName = "Pacific/Fakaofo" });
            map.Add(new MapZone() { WindowsName = "UTC+13", Territory = "ZZ", OlsonName = "Etc/GMT-13" });
            map.Add(new MapZone() { WindowsName = "Tonga Standard Time", Territory = "001", OlsonName = "Pacific/Tongatapu" });
            map.Add(new MapZone() { WindowsName = "Tonga Standard Time", Territory = "TO", OlsonName = "Pacific/Tongatapu" });
            // Pacific/Apia is on no alias line, so GetOlsonTimeZones("Samoa Standard Time") yields
            // only Pacific/Apia.
            map.Add(new MapZone() { WindowsName = "Samoa Standard Time", Territory = "001", OlsonName = "Pacific/Apia" });
            map.Add(new MapZone() { WindowsName = "Samoa Standard Time", Territory = "WS", OlsonName = "Pacific/Apia" });
            map.Add(new MapZone() { WindowsName = "Line Islands Standard Time", Territory = "001", OlsonName = "Pacific/Kiritimati" });
            map.Add(new MapZone() { WindowsName = "Line Islands Standard Time", Territory = "KI", OlsonName = "Pacific/Kiritimati" });
            // Last row added. Etc/GMT-14 is fourteen hours ahead of UTC under the POSIX sign
            // convention and is on no alias line, so it is added as itself.
            map.Add(new MapZone() { WindowsName = "Line Islands Standard Time", Territory = "ZZ", OlsonName = "Etc/GMT-14" });
        }
        /// <summary>
        /// Tells GetWindowsTimeZones whether the label is an IANA id or a Windows id or display
        /// name.
        /// </summary>
        public enum InputType
        {
            /// <summary>
            /// The label is an IANA id or alias. On Windows it is first translated with
            /// GetWindowsTimeZone.
            /// </summary>
            Iana,
            /// <summary>
            /// The label is a Windows id or a standard or daylight display label. On non-Windows
            /// systems it is expanded to IANA candidates with GetOlsonTimeZones.
            /// </summary>
            Windows
        }

        /// <summary>
        /// Default provider, which passes each call on to the system zone database.
        /// </summary>
        public class TimeZoneInfoProvider : ITimeZoneInfoProvider
        {
            /// <summary>
            /// Throws TimeZoneNotFoundException for an unknown id. GetTimeZones relies on that
            /// exception to move on to its next step.
            /// </summary>
            public TimeZoneInfo FindSystemTimeZoneById(string Id)
            {
                // The id is passed on unchanged. GetTimeZones calls this with the label and then
                // with "Daylight" replaced by "Standard".
                return TimeZoneInfo.FindSystemTimeZoneById(Id);
            }

            /// <summary>
            /// Returns the system zone list. GetTimeZones may enumerate it twice in one call, once
            /// for names and once for offsets.
            /// </summary>
            public ReadOnlyCollection<TimeZoneInfo> GetSystemTimeZones()
            {
                // GetTimeZones only filters this read-only collection with Where and never changes
                // it.
                return TimeZoneInfo.GetSystemTimeZones();
            }
        }
    }
}
