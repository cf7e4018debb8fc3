/*
 * Describes one secret by a required type string, an optional certificate and its own token
 * lifetimes. Type and certificate can also be assigned from code before the secret is added to
 * SecretElementCollection.
 */
using System.Configuration;

namespace Aras.OAuth.Configuration
{
    internal class SecretElement : ConfigurationElement
    {
        [ConfigurationProperty("type", IsRequired = true)]
        internal string Type
        {
            get => (string)this["type"];
            set => this["type"] = value;
        }

        [ConfigurationProperty("certificate")]
        internal CertificateElement Certificate
        {
            get => (CertificateElement)this["certificate"];
            set => this["certificate"] = value;
        }

        [ConfigurationProperty("tokenLifetime")]
        internal TokenLifetimeElement TokenLifetime => (TokenLifetimeElement)this["tokenLifetime"];
    }
}
