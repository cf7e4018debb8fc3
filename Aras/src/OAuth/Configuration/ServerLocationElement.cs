/*
 * Holds one server location as a required url attribute.
 */
using System.Configuration;

namespace Aras.OAuth.Configuration
{
    internal class ServerLocationElement : ConfigurationElement
    {
        [ConfigurationProperty("url", IsRequired = true)]
        internal string Url => (string)this["url"];
    }
}
