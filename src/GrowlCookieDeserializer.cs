/*
 * Turns growl cookies into notices lazily, each cookie's "type" subkey choosing the deserializer,
 * which receives all of that cookie's subkeys.
 */
using System.Collections.Generic;
using System.Web;

namespace Dralazo.Growler
{
    public class GrowlCookieDeserializer
    {
        private readonly GrowlDeserializerFactory _growlDeserializerFactory;

        public GrowlCookieDeserializer(GrowlDeserializerFactory growlDeserializerFactory)
        {
            _growlDeserializerFactory = growlDeserializerFactory;
        }

        /// <summary>
        /// Lookups run during enumeration, and a null or unregistered type throws then, so callers
        /// filter such cookies first.
        /// </summary>
        public IEnumerable<Growl> Deserialize(IEnumerable<HttpCookie> httpCookies)
        {
            foreach (var httpCookie in httpCookies)
            {
                yield return _growlDeserializerFactory.GetDeserializer(httpCookie["type"]).Deserialize(httpCookie.Values);
            }
        }
    }
}
