/*
 * Reads token and authorization code lifetimes as integers, each with its own default when absent.
 * Refresh tokens have an absolute and a sliding lifetime, with defaults of 2592000 and 1296000,
 * the sliding one being half the absolute. Two further flags, refreshTokenAbsoluteExpiration and
 * refreshTokenOneTimeOnly, both default to true. This element type appears both under a client
 * registration and under a secret, so each can carry its own set.
 */
using System.Configuration;

namespace Aras.OAuth.Configuration
{
    internal class TokenLifetimeElement : ConfigurationElement
    {
        [ConfigurationProperty("accessTokenLifetime", DefaultValue = 3600)]
        internal int AccessTokenLifetime => (int)this["accessTokenLifetime"];

        [ConfigurationProperty("assertionTokenLifetime", DefaultValue = 300)]
        internal int AssertionTokenLifetime => (int)this["assertionTokenLifetime"];

        [ConfigurationProperty("identityTokenLifetime", DefaultValue = 300)]
        internal int IdentityTokenLifetime => (int)this["identityTokenLifetime"];

        [ConfigurationProperty("authorizationCodeLifetime", DefaultValue = 300)]
        internal int AuthorizationCodeLifetime => (int)this["authorizationCodeLifetime"];

        [ConfigurationProperty("refreshTokenAbsoluteLifetime", DefaultValue = 2592000)]
        internal int RefreshTokenAbsoluteLifetime => (int)this["refreshTokenAbsoluteLifetime"];

        [ConfigurationProperty("refreshTokenSlidingLifetime", DefaultValue = 1296000)]
        internal int RefreshTokenSlidingLifetime => (int)this["refreshTokenSlidingLifetime"];

        [ConfigurationProperty("refreshTokenAbsoluteExpiration", DefaultValue = true)]
        internal bool RefreshTokenAbsoluteExpiration => (bool)this["refreshTokenAbsoluteExpiration"];

        [ConfigurationProperty("refreshTokenOneTimeOnly", DefaultValue = true)]
        internal bool RefreshTokenOneTimeOnly => (bool)this["refreshTokenOneTimeOnly"];
    }
}
