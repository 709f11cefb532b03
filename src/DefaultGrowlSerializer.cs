using System.Collections.Specialized;

namespace Dralazo.Growler
{
    /// <summary>
    /// Writes only "message". GrowlCookieSerializer adds the "type" key.
    /// </summary>
    public class DefaultGrowlSerializer : GrowlSerializer
    {
        public NameValueCollection Serialize(Growl growl)
        {
            return new NameValueCollection {{"message", growl.Message}};
        }
    }
}
