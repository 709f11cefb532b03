/*
 * Supplies the HTTP context whose Items hold a request's growls.
 */
using System.Web;

namespace Dralazo.Growler
{
    public interface HttpContextFactory
    {
        HttpContextBase CreateHttpContext();
    }
}
