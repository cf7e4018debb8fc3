/*
 * Reads the server section: client registrations, defined scopes, cookie settings and the required
 * token signing element, whose certificate is itself required. Scopes here use the same collection
 * type as a client's allowedScopes.
 */
using System.Configuration;

namespace Aras.OAuth.Configuration
{
    internal class ServerElement : ConfigurationElement
    {
        [ConfigurationProperty("clientRegistries")]
        internal ClientRegistryElementCollection ClientRegistries => (ClientRegistryElementCollection)this["clientRegistries"];

        [ConfigurationProperty("scopes")]
        internal ScopeElementCollection Scopes => (ScopeElementCollection)this["scopes"];

        [ConfigurationProperty("authenticationCookie")]
        internal AuthenticationCookieElement AuthenticationCookie => (AuthenticationCookieElement)this["authenticationCookie"];

        [ConfigurationProperty("tokenSigning", IsRequired = true)]
        internal TokenSigningElement TokenSigning => (TokenSigningElement)this["tokenSigning"];
    }
}
