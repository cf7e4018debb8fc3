using System;
using System.Collections.ObjectModel;

namespace Aras.Client.Core
{
  /// <summary>
  /// Abstraction over TimeZoneInfo system calls.
  /// </summary>
  public interface ITimeZoneInfoProvider
  {
    /// <summary>
    /// Wrapper for the static TimeZoneInfo.GetSystemTimeZones().
    /// </summary>
    ReadOnlyCollection<TimeZoneInfo> GetSystemTimeZones();

    /// <summary>
    /// Wrapper for TimeZoneInfo.FindSystemTimeZoneById(string Id).
    /// </summary>
    TimeZoneInfo FindSystemTimeZoneById(string Id);
  }
}
