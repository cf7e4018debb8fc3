/*
 * Copies the incoming ASP.NET request cookies into a System.Net CookieCollection, but only when
 * the request host is a name rather than an IP address and a SMSESSION cookie is present;
 * otherwise the result is empty. Each copy keeps the original values but gets a domain built from
 * the request host.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web;

namespace Aras.Utils
{
    internal static class HttpUtilities
    {
        internal static CookieCollection GetCookieCollectionFromRequest(HttpRequest request, bool ignoreAspSession)
        {
            CookieCollection jcookieCollection = new CookieCollection();
            HttpCookieCollection cookieCollection = request.Cookies;

            // IsHostIP resolves the host through DNS and treats it as an IP when the host text
            // equals one of the resolved addresses.
            if (!IsHostIP(request.Url.Host))
            {
                if (HasSmsessionCookie(cookieCollection))
                {
                    for (int i = 0; i < cookieCollection.Count; i++)
                    {
                        var cookie = cookieCollection.Get(i);
                        if (ignoreAspSession && cookie.Name == "ASP.NET_SessionId")
                        {
                            continue;
                        }
                        // A host with no dot, or with a dot only at position 0, has no parent
                        // domain to build, so every cookie is skipped.
                        if (request.Url.Host.IndexOf(".", StringComparison.Ordinal) <= 0)
                        {
                            continue;
                        }
                        // The domain keeps the leading dot, so "app.example.com" becomes
                        // ".example.com".
                        var jcookie = new Cookie
                        {
                            Domain = request.Url.Host.Remove(0,
                                request.Url.Host.IndexOf(".", StringComparison.Ordinal)),
                            Expires = cookie.Expires,
                            Name = cookie.Name,
                            Path = cookie.Path,
                            Secure = cookie.Secure,
                            Value = cookie.Value
                        };
                        jcookieCollection.Add(jcookie);
                    }
                }
            }
            return jcookieCollection;
        }

        private static bool IsHostIP(string host)
        {
            var dnsHostIPAddresses = Dns.GetHostAddresses(host).Select(item => item.ToString());
            return dnsHostIPAddresses.Contains(host);
        }

        private static bool HasSmsessionCookie(HttpCookieCollection cookieCollection)
        {
            for (int i = 0; i < cookieCollection.Count; i++)
            {
                // The name comparison is exact and case-sensitive.
                if (cookieCollection[i].Name == "SMSESSION")
                {
                    return true;
                }
            }
            return false;
        }
    }
}
