/*
 * Checks TimeZoneMapping with the system zone provider: name lookups between Windows and IANA ids
 * in both directions, and the search for system zones by name or, failing that, by UTC offset at a
 * given local time.
 */
using System;
using System.Linq;
using Aras.Client.Core;
using Xunit;

namespace Backend.Tests
{
    public class TimeZoneMappingTests
    {
        private readonly TimeZoneMapping Mapping = new TimeZoneMapping(new TimeZoneMapping.TimeZoneInfoProvider());

        [Fact]
        public void MapsWindowsAndIanaNames()
        {
            // The lookup ignores case: the lower-case name still matches.
            Assert.Equal("America/Los_Angeles", Mapping.GetOlsonTimeZone("pacific standard time"));
            Assert.Equal("W. Europe Standard Time", Mapping.GetWindowsTimeZone("Europe/Berlin"));
            // Asia/Kolkata is only in the alias list, next to Asia/Calcutta.
            Assert.Equal("India Standard Time", Mapping.GetWindowsTimeZone("Asia/Kolkata"));
            // Whole ids: Etc/GMT is not the Etc/GMT+12 of the dateline row, and GMT is only in the
            // alias list.
            Assert.Equal("UTC", Mapping.GetWindowsTimeZone("Etc/GMT"));
            Assert.Equal("UTC", Mapping.GetWindowsTimeZone("GMT"));
            // An unknown name gives an empty string in either direction, not null.
            Assert.Equal(string.Empty, Mapping.GetOlsonTimeZone("Nowhere Standard Time"));
            Assert.Equal(string.Empty, Mapping.GetWindowsTimeZone("Nowhere/Town"));
        }

        [Fact]
        public void FindsSystemZonesForIanaAndWindowsLabels()
        {
            var FromIana = Mapping.GetWindowsTimeZones("Europe/Berlin", TimeZoneMapping.InputType.Iana, null, null);
            Assert.Equal("W. Europe Standard Time", Assert.Single(FromIana).Id);
            Assert.Equal(TimeSpan.FromHours(1), FromIana[0].BaseUtcOffset);

            // A daylight label maps to the zone of its standard name.
            var FromWindows = Mapping.GetWindowsTimeZones("Pacific Daylight Time", TimeZoneMapping.InputType.Windows, null, null);
            Assert.Equal("Pacific Standard Time", Assert.Single(FromWindows).Id);
            Assert.Equal(TimeSpan.FromHours(-8), FromWindows[0].BaseUtcOffset);
            // The renamed zone keeps daylight saving time.
            Assert.Equal(TimeSpan.FromHours(-7), FromWindows[0].GetUtcOffset(new DateTime(2026, 7, 1, 12, 0, 0)));
        }

        [Fact]
        public void FallsBackToTheOffsetOnlyWhenTimeAndOffsetAreGiven()
        {
            // Without a time and an offset an unknown id finds nothing.
            Assert.Empty(Mapping.GetWindowsTimeZones("Nowhere/Town", TimeZoneMapping.InputType.Iana, null, null));

            var LocalTime = new DateTime(2026, 1, 15, 12, 0, 0, DateTimeKind.Unspecified);
            // 330.4 minutes still matches zones at 330, so the fraction of a minute does not block
            // the match.
            var ByOffset = Mapping.GetWindowsTimeZones("Nowhere/Town", TimeZoneMapping.InputType.Iana, LocalTime, TimeSpan.FromMinutes(330.4));
            Assert.NotEmpty(ByOffset);
            // Offsets are compared at the given local time, so a zone with daylight saving counts
            // only with the offset it has then.
            Assert.All(ByOffset, Zone => Assert.Equal(330, Zone.GetUtcOffset(LocalTime).TotalMinutes));
            Assert.Contains(ByOffset, Zone => Zone.Id == "India Standard Time");
        }
    }
}
