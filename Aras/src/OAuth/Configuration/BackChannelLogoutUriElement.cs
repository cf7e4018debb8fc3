/*
 * Wraps the one required value attribute holding a client's back-channel logout URI. Unlike most
 * elements here, it can also be assigned from code.
 */
using System.Configuration;

namespace Aras.OAuth.Configuration
{
    internal class BackChannelLogoutUriElement : ConfigurationElement
    {
        [ConfigurationProperty("value", IsRequired = true)]
        internal string Value
        {
            get => (string)this["value"];
            set => this["value"] = value;
        }
    }
}
