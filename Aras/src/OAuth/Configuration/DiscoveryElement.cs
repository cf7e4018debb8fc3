/*
 * Reads the discovery section, whose required serverLocations collection lists server URLs, each
 * keyed by its url.
 */
using System.Configuration;

namespace Aras.OAuth.Configuration
{
    internal class DiscoveryElement : ConfigurationElement
    {
        [ConfigurationProperty("serverLocations", IsRequired = true)]
        internal ServerLocationElementCollection ServerLocations => (ServerLocationElementCollection)this["serverLocations"];
    }
}
