/*
 * Holds the authentication cookie settings as values fixed at construction. It derives the names
 * of two related cookies by appending a fixed suffix to the base name.
 */
namespace Aras.OAuth.Configuration
{
    internal class AuthenticationCookie
    {
        internal AuthenticationCookie(string cookieName, int cookieLifetime, bool cookieAbsoluteExpiration)
        {
            CookieName = cookieName;
            CookieLifetime = cookieLifetime;
            CookieAbsoluteExpiration = cookieAbsoluteExpiration;
        }

        internal string CookieName { get; }
        /// <summary>
        /// With the default base name "Aras.OAuth" from AuthenticationCookieElement, this gives
        /// "Aras.OAuth.External", and the session-check name below gives "Aras.OAuth.Session".
        /// </summary>
        internal string ExternalCookieName => CookieName + ".External";
        internal string CheckSessionCookieName => CookieName + ".Session";
        internal int CookieLifetime { get; }
        internal bool CookieAbsoluteExpiration { get; }
    }
}
