/*
 * Supplies a name for each growl cookie written at the end of a request.
 */
namespace Dralazo.Growler
{
    public interface GrowlCookieNameGenerator
    {
        string GenerateCookieName();
    }
}
