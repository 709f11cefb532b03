/*
 * Read side of a request's growls: inspect, remove, or test for more.
 */
namespace Dralazo.Growler
{
    public interface GrowlLister
    {
        Growl Peek();
        Growl Pop();
        bool CanPop();
    }
}
