/*
 * Rebuilds a growl from one cookie's subkeys, including "type".
 */
using System.Collections.Specialized;

namespace Dralazo.Growler
{
    public interface GrowlDeserializer
    {
        Growl Deserialize(NameValueCollection nameValueCollection);
    }
}
