/*
 * Holds one redirect URI as a required value attribute that is also the element's key, and can be
 * assigned from code.
 */
using System.Configuration;

namespace Aras.OAuth.Configuration
{
    internal class RedirectUriElement : ConfigurationElement
    {
        [ConfigurationProperty("value", IsRequired = true, IsKey = true)]
        internal string Value
        {
            get => (string)this["value"];
            set => this["value"] = value;
        }
    }
}
