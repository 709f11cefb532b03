/*
 * Chooses which incoming cookies hold growls to be read and expired.
 */
using System.Collections.Generic;
using System.Web;

namespace Dralazo.Growler
{
    public interface GrowlCookieFilter
    {
        HttpCookie[] GetFilteredCookies(IEnumerable<HttpCookie> cookies);
    }
}
