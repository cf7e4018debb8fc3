/*
 * Describes one client registration on the server side. It groups the client's identity, enabled
 * flag, token lifetimes, secrets, permissions, and redirect and logout endpoints, and each list is
 * a keyed collection of its own type.
 */
using System.Configuration;

namespace Aras.OAuth.Configuration
{
    internal class ClientRegistryElement : ConfigurationElement
    {
        /// <summary>
        /// IsKey marks id as this element's identity, and
        /// ClientRegistryElementCollection.GetElementKey returns the same value.
        /// </summary>
        [ConfigurationProperty("id", IsRequired = true, IsKey = true)]
        internal string Id => (string)this["id"];

        /// <summary>
        /// A registration counts as enabled unless enabled is explicitly set to false.
        /// </summary>
        [ConfigurationProperty("enabled", DefaultValue = true)]
        internal bool Enabled => (bool)this["enabled"];

        [ConfigurationProperty("tokenLifetime")]
        internal TokenLifetimeElement TokenLifetime => (TokenLifetimeElement)this["tokenLifetime"];

        /// <summary>
        /// Each secret is keyed by its certificate file path, and an unsupported secret type fails
        /// when the collection asks for the key.
        /// </summary>
        [ConfigurationProperty("secrets")]
        internal SecretElementCollection Secrets => (SecretElementCollection)this["secrets"];

        [ConfigurationProperty("allowedScopes")]
        internal ScopeElementCollection AllowedScopes => (ScopeElementCollection)this["allowedScopes"];

        [ConfigurationProperty("allowedGrantTypes")]
        internal GrantTypeElementCollection AllowedGrantTypes => (GrantTypeElementCollection)this["allowedGrantTypes"];

        [ConfigurationProperty("allowedCorsOrigins")]
        internal CorsOriginElementCollection AllowedCorsOrigins => (CorsOriginElementCollection)this["allowedCorsOrigins"];

        /// <summary>
        /// Sign-in and sign-out redirect lists share one collection type, and each list is keyed by
        /// the URI string.
        /// </summary>
        [ConfigurationProperty("redirectUris")]
        internal RedirectUriElementCollection RedirectUris => (RedirectUriElementCollection)this["redirectUris"];

        [ConfigurationProperty("postLogoutRedirectUris")]
        internal RedirectUriElementCollection PostLogoutRedirectUris => (RedirectUriElementCollection)this["postLogoutRedirectUris"];

        [ConfigurationProperty("frontChannelLogoutUri")]
        internal FrontChannelLogoutUriElement FrontChannelLogoutUri => (FrontChannelLogoutUriElement)this["frontChannelLogoutUri"];

        [ConfigurationProperty("backChannelLogoutUri")]
        internal BackChannelLogoutUriElement BackChannelLogoutUri => (BackChannelLogoutUriElement)this["backChannelLogoutUri"];
    }
}
