/*
 * Fallback that hands out a fresh do-nothing pusher or always-empty lister on each call.
 */
namespace Dralazo.Growler
{
    public class NullGrowlResolver : GrowlResolver
    {
        public GrowlPusher GetPusher()
        {
            return new NullGrowlPusher();
        }

        public GrowlLister GetLister()
        {
            return new NullGrowlLister();
        }
    }
}
