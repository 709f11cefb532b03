/*
 * Accepts a growl into the current request's collection.
 */
namespace Dralazo.Growler
{
    public interface GrowlPusher
    {
        void Growl(Growl growl);
    }
}
