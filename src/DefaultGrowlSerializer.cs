using System.Collections.Specialized;
using System.Web;

namespace Dralazo.Growler
{
    /// <summary>
    /// Writes only "message", URL-encoded, so that a ";", "=" or ampersand in it can't cut the cookie.
    /// GrowlCookieSerializer adds the "type" key.
    /// </summary>
    public class DefaultGrowlSerializer : GrowlSerializer
    {
        public NameValueCollection Serialize(Growl growl)
        {
            return new NameValueCollection {{"message", HttpUtility.UrlEncode(growl.Message)}};
        }
    }
}
