/*
 * Names one allowed grant type; the required name attribute is the key its collection uses.
 */
using System.Configuration;

namespace Aras.OAuth.Configuration
{
    internal class GrantTypeElement : ConfigurationElement
    {
        [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
        internal string Name => (string)this["name"];
    }
}
