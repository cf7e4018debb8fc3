/*
 * Holds one allowed CORS origin as a required value attribute, which its collection also uses as
 * the key.
 */
using System.Configuration;

namespace Aras.OAuth.Configuration
{
    internal class CorsOriginElement : ConfigurationElement
    {
        [ConfigurationProperty("value", IsRequired = true)]
        internal string Value => (string)this["value"];
    }
}
