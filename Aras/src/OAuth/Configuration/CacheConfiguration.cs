/*
 * Cache settings fixed at construction: whether caching is on and for how long. The length is a
 * TimeSpan, not the raw integer CacheElement holds.
 */
using System;

namespace Aras.OAuth.Configuration
{
    internal class CacheConfiguration
    {
        internal CacheConfiguration(bool enabled, TimeSpan duration)
        {
            Enabled = enabled;
            Duration = duration;
        }

        internal bool Enabled { get; }
        internal TimeSpan Duration { get; }
    }
}
