/*
 * Reads token validation settings: required scopes matched per URL or SOAP action, a required
 * certificate, optional caching, and a clock skew that defaults to 300.
 */
using System.Configuration;

namespace Aras.OAuth.Configuration
{
    internal class TokenValidationElement : ConfigurationElement
    {
        [ConfigurationProperty("requiredScopes")]
        internal RequiredScopeElementCollection RequiredScopes => (RequiredScopeElementCollection)this["requiredScopes"];

        [ConfigurationProperty("certificate", IsRequired = true)]
        internal CertificateElement Certificate => (CertificateElement)this["certificate"];

        /// <summary>
        /// Caching stays off unless the cache element sets enabled to true.
        /// </summary>
        [ConfigurationProperty("cache")]
        internal CacheElement Cache => (CacheElement)this["cache"];

        [ConfigurationProperty("clockSkew", DefaultValue = 300)]
        internal int ClockSkew => (int)this["clockSkew"];
    }
}
