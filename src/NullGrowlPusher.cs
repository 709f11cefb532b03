/*
 * Discards every growl; used when no resolver has been set.
 */
namespace Dralazo.Growler
{
    public class NullGrowlPusher : GrowlPusher
    {
        public void Growl(Growl growl) {}
    }
}
