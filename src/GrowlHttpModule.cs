/*
 * Carries growls across requests in cookies. BeginRequest reads the live growl cookies, deletes
 * them in the response so each is shown once, and loads their growls into one stack shared by a
 * pusher and a lister in the request's Items. Application code pushes and pops through GrowlSystem
 * meanwhile. EndRequest writes each growl still on the stack back as a new thirty-second cookie
 * for the next request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Web;

namespace Dralazo.Growler
{
    public class GrowlHttpModule : IHttpModule
    {
        /// <summary>
        /// Guards the one-time setup of the static factories across module instances.
        /// </summary>
        private static readonly object Lock = new object();

        /// <summary>
        /// Assign these before the first module is built to replace the defaults; a non-null value
        /// is left alone.
        /// </summary>
        public static GrowlSerializerFactory SerializerFactory { get; set; }
        public static GrowlDeserializerFactory DeserializerFactory { get; set; }

        private readonly GrowlHttpContextBinder _contextBinder;
        private readonly GrowlResolverImp _resolver;

        public GrowlHttpModule()
        {
            // Module constructors may run concurrently, so the null check and the assignment
            // happen under the lock.
            lock (Lock)
            {
                if (SerializerFactory == null)
                {
                    var serializerFactory = new DefaultGrowlSerializerFactory();

                    var handler = new DefaultGrowlSerializer();

                    serializerFactory.RegisterSerializer("info-growl", handler);
                    serializerFactory.RegisterSerializer("warning-growl", handler);
                    serializerFactory.RegisterSerializer("error-growl", handler);

                    SerializerFactory = serializerFactory;
                }

                if (DeserializerFactory == null)
                {
                    var deserializerFactory = new DefaultGrowlDeserializerFactory();

                    var handler = new DefaultGrowlDeserializer();

                    deserializerFactory.RegisterDeserializer("info-growl", handler);
                    deserializerFactory.RegisterDeserializer("warning-growl", handler);
                    deserializerFactory.RegisterDeserializer("error-growl", handler);

                    DeserializerFactory = deserializerFactory;
                }
            }

            _contextBinder = new GrowlHttpContextBinder(new HttpContextFactoryImp());
            _resolver = new GrowlResolverImp(new HttpContextFactoryImp());

            // Every instance installs a new resolver, but each one reads HttpContext.Current, so
            // whichever is installed serves all requests.
            GrowlSystem.SetResolver(_resolver);
        }

        public void Init(HttpApplication context)
        {
            context.BeginRequest += Application_BeginRequest;
            context.EndRequest += Application_EndRequest;
        }

        private void Application_BeginRequest(object sender, EventArgs e)
        {
            var httpApplication = (HttpApplication) sender;

            var growlCookieFilter = new DefaultGrowlCookieFilter();

            var expiredCookies = growlCookieFilter.GetFilteredCookies(GetCookieArray(httpApplication));

            // Dating each cookie a year back makes the browser delete it; the objects keep their
            // values for the reading below.
            foreach (var expiredCookie in expiredCookies)
            {
                expiredCookie.Expires = DateTime.UtcNow.AddYears(-1);
                httpApplication.Context.Response.SetCookie(expiredCookie);
            }

            var cookieDeserializer = new GrowlCookieDeserializer(DeserializerFactory);

            // The constructor pushes in order, so the last cookie read pops first. A cookie whose
            // "type" is missing or unregistered, such as a stale one, is left out, not thrown on.
            var stack = new Stack<Growl>(cookieDeserializer.Deserialize(expiredCookies.Where(HasDeserializer)));
            // Both wrap the same stack, so growls pushed during the request are what EndRequest
            // pops.
            _contextBinder.BindPusher(new GrowlPusherImp(stack));
            _contextBinder.BindLister(new GrowlListerImp(stack));
        }

        /// <summary>
        /// The null check comes first because the default factory's dictionary throws on a null
        /// key.
        /// </summary>
        private static bool HasDeserializer(HttpCookie httpCookie)
        {
            if (httpCookie["type"] == null)
            {
                return false;
            }

            try
            {
                DeserializerFactory.GetDeserializer(httpCookie["type"]);
                return true;
            }
            catch (NoDeserializerFoundException)
            {
                return false;
            }
        }

        /// <summary>
        /// HttpCookieCollection enumerates names, not cookies, so each name is looked up in turn.
        /// </summary>
        private static HttpCookie[] GetCookieArray(HttpApplication httpApplication)
        {
            return httpApplication.Context.Request.Cookies.AllKeys.Select(a => httpApplication.Context.Request.Cookies[a]).ToArray();
        }

        private void Application_EndRequest(object sender, EventArgs e)
        {
            var httpApplication = (HttpApplication) sender;

            // Growls already taken through GrowlSystem.Growls are off the stack and are not
            // written again.
            var growlLister = _resolver.GetLister();

            var cookieSerializer = new GrowlCookieSerializer(SerializerFactory,new DefaultGrowlCookieNameGenerator());

            // Pops newest first; each growl gets its own GUID-named cookie.
            while(growlLister.CanPop())
            {
                var httpCookie = cookieSerializer.Serialize(growlLister.Pop());

                MakeCookieShortLived(httpCookie);

                httpApplication.Context.Response.AppendCookie(httpCookie);
            }
        }

        /// <summary>
        /// A growl cookie that nobody reads lapses thirty seconds after it is written.
        /// </summary>
        private static void MakeCookieShortLived(HttpCookie cookie)
        {
            cookie.Expires = DateTime.UtcNow.AddSeconds(30);
        }

        public void Dispose(){}
    }
}
