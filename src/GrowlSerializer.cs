/*
 * Turns a growl into cookie subkeys; the caller adds "type" itself.
 */
using System.Collections.Specialized;

namespace Dralazo.Growler
{
    public interface GrowlSerializer
    {
        NameValueCollection Serialize(Growl growl);
    }
}
