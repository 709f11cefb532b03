/*
 * Stores the per-request pusher and lister in the current context's Items, under the keys
 * GrowlResolverImp reads back.
 */
using System.Web;

namespace Dralazo.Growler
{
    public class GrowlHttpContextBinder
    {
        private readonly HttpContextFactory _httpContextFactory;

        public GrowlHttpContextBinder(HttpContextFactory httpContextFactory)
        {
            _httpContextFactory = httpContextFactory;
        }

        /// <summary>
        /// Items lasts for one request, so binding is redone at every BeginRequest.
        /// </summary>
        public void BindPusher(GrowlPusher growlPusher)
        {
            _httpContextFactory.CreateHttpContext().Items["growl-pusher"] = growlPusher;
        }

        public void BindLister(GrowlLister growlLister)
        {
            _httpContextFactory.CreateHttpContext().Items["growl-lister"] = growlLister;
        }
    }
}
