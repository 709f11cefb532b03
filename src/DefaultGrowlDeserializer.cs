using System.Collections.Specialized;
using System.Web;

namespace Dralazo.Growler
{
    /// <summary>
    /// Rebuilds a notice from cookie values written by DefaultGrowlSerializer, whose URL-encoded
    /// message it decodes, plus the "type" key that GrowlCookieSerializer adds.
    /// </summary>
    public class DefaultGrowlDeserializer : GrowlDeserializer
    {
        public Growl Deserialize(NameValueCollection nameValueCollection)
        {
            var message = HttpUtility.UrlDecode(nameValueCollection["message"]);

            switch (nameValueCollection["type"])
            {
                case "info-growl":
                    return new InfoGrowl(message);
                case "warning-growl":
                    return new WarningGrowl(message);
                case "error-growl":
                    return new ErrorGrowl(message);
            }

            // A missing or unknown type reaches this throw, and its type value may be null.
            throw new GrowlTypeCouldNotBeResolvedByDeserializerException(nameValueCollection["type"]);
        }
    }
}
