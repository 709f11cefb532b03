/*
 * Selects the request cookies this library wrote, by their "growl-message-" name prefix, and drops
 * any whose expiry has passed; an unset (default) expiry counts as live.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Dralazo.Growler
{
    public class DefaultGrowlCookieFilter : GrowlCookieFilter
    {
        public HttpCookie[] GetFilteredCookies(IEnumerable<HttpCookie> cookies)
        {
            return cookies.Where(a => a.Name.StartsWith("growl-message-") && IsCookieUnexpired(a)).ToArray();
        }

        private static bool IsCookieUnexpired(HttpCookie cookie)
        {
            return (cookie.Expires > DateTime.UtcNow || cookie.Expires == default(DateTime));
        }
    }
}
