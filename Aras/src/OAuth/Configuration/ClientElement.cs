/*
 * Reads the client section: a required id, plus an optional secret and server location. Nested
 * element properties still return an element instance when the tag is absent, with every attribute
 * at its default.
 */
using System.Configuration;

namespace Aras.OAuth.Configuration
{
    internal class ClientElement : ConfigurationElement
    {
        [ConfigurationProperty("id", IsRequired = true)]
        internal string Id => (string)this["id"];

        [ConfigurationProperty("secret")]
        internal SecretElement Secret => (SecretElement)this["secret"];

        [ConfigurationProperty("serverLocation")]
        internal ServerLocationElement ServerLocation => (ServerLocationElement)this["serverLocation"];
    }
}
