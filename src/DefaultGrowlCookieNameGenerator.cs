/*
 * Makes a growl cookie name from the "growl-message-" prefix the filter looks for plus a 32-digit
 * GUID without hyphens.
 */
using System;

namespace Dralazo.Growler
{
    public class DefaultGrowlCookieNameGenerator : GrowlCookieNameGenerator
    {
        public string GenerateCookieName()
        {
            return "growl-message-" + Guid.NewGuid().ToString("n");
        }
    }
}
