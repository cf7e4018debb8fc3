/*
 * Reads the authentication cookie attributes from configuration, using the declared defaults when
 * an attribute is absent. The three values have the same types as the AuthenticationCookie
 * constructor parameters.
 */
using System.Configuration;

namespace Aras.OAuth.Configuration
{
    internal class AuthenticationCookieElement : ConfigurationElement
    {
        [ConfigurationProperty("cookieName", DefaultValue = "Aras.OAuth")]
        internal string CookieName => (string)this["cookieName"];

        [ConfigurationProperty("cookieLifetime", DefaultValue = 36000)]
        internal int CookieLifetime => (int)this["cookieLifetime"];

        [ConfigurationProperty("cookieAbsoluteExpiration", DefaultValue = false)]
        internal bool CookieAbsoluteExpiration => (bool)this["cookieAbsoluteExpiration"];
    }
}
