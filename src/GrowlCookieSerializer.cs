/*
 * Packs one growl into a cookie: the type's registered serializer supplies the values, and then a
 * "type" subkey is added for the reader.
 */
using System.Web;

namespace Dralazo.Growler
{
    public class GrowlCookieSerializer
    {
        private readonly GrowlSerializerFactory _growlSerializerFactory;
        private readonly GrowlCookieNameGenerator _growlCookieNameGenerator;

        public GrowlCookieSerializer(GrowlSerializerFactory growlSerializerFactory, GrowlCookieNameGenerator growlCookieNameGenerator)
        {
            _growlSerializerFactory = growlSerializerFactory;
            _growlCookieNameGenerator = growlCookieNameGenerator;
        }

        /// <summary>
        /// An unregistered TypeName throws NoSerializerFoundException before any cookie exists;
        /// Values.Add appends, so a serializer that wrote "type" itself would leave two values
        /// under it.
        /// </summary>
        public HttpCookie Serialize(Growl growl)
        {
            var growlSerializer = _growlSerializerFactory.GetSerializer(growl.TypeName);

            return new HttpCookie(_growlCookieNameGenerator.GenerateCookieName())
                   {
                       Values = {growlSerializer.Serialize(growl), {"type", growl.TypeName}}
                   };
        }
    }
}
