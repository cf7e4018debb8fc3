/*
 * Reads the cache attributes. Caching stays off unless enabled is set, and duration defaults to
 * the integer 300.
 */
using System.Configuration;

namespace Aras.OAuth.Configuration
{
    internal class CacheElement : ConfigurationElement
    {
        [ConfigurationProperty("enabled", DefaultValue = false)]
        internal bool Enabled => (bool)this["enabled"];

        [ConfigurationProperty("duration", DefaultValue = 300)]
        internal int Duration => (int)this["duration"];
    }
}
