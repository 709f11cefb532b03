using System.Collections.Specialized;

namespace Dralazo.Growler
{
    /// <summary>
    /// Rebuilds a notice from cookie values written by DefaultGrowlSerializer plus the "type" key
    /// that GrowlCookieSerializer adds.
    /// </summary>
    public class DefaultGrowlDeserializer : GrowlDeserializer
    {
        public Growl Deserialize(NameValueCollection nameValueCollection)
        {
            switch (nameValueCollection["type"])
            {
                case "info-growl":
                    return new InfoGrowl(nameValueCollection["message"]);
                case "warning-growl":
                    return new WarningGrowl(nameValueCollection["message"]);
                case "error-growl":
                    return new ErrorGrowl(nameValueCollection["message"]);
            }

            // A missing or unknown type reaches this throw, and its type value may be null.
            throw new GrowlTypeCouldNotBeResolvedByDeserializerException(nameValueCollection["type"]);
        }
    }
}
