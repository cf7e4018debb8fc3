/*
 * Holds one scope, identified by its required name attribute.
 */
using System.Configuration;

namespace Aras.OAuth.Configuration
{
    internal class ScopeElement : ConfigurationElement
    {
        [ConfigurationProperty("name", IsRequired = true)]
        internal string Name => (string)this["name"];
    }
}
