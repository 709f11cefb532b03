/*
 * Finds the pusher and lister for the current request.
 */
namespace Dralazo.Growler
{
    public interface GrowlResolver
    {
        GrowlPusher GetPusher();
        GrowlLister GetLister();
    }
}
