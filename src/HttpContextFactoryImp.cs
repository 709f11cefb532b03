/*
 * Wraps HttpContext.Current on each call; wrappers made during one request share that request's
 * Items.
 */
using System.Web;

namespace Dralazo.Growler
{
    public class HttpContextFactoryImp : HttpContextFactory
    {
        public HttpContextBase CreateHttpContext()
        {
            return new HttpContextWrapper(HttpContext.Current);
        }
    }
}
