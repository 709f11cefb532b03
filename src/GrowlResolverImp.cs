/*
 * Fetches the pusher and lister that GrowlHttpContextBinder stored in the current context's Items.
 */
namespace Dralazo.Growler
{
    public class GrowlResolverImp : GrowlResolver
    {
        private readonly HttpContextFactory _httpContextFactory;

        public GrowlResolverImp(HttpContextFactory httpContextFactory)
        {
            _httpContextFactory = httpContextFactory;
        }

        public GrowlPusher GetPusher()
        {
            // If none was bound for this request, the entry is absent and the cast yields null.
            return (GrowlPusher) _httpContextFactory.CreateHttpContext().Items["growl-pusher"];
        }

        public GrowlLister GetLister()
        {
            return (GrowlLister) _httpContextFactory.CreateHttpContext().Items["growl-lister"];
        }
    }
}
