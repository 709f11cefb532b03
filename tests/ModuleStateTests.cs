/*
 * Tests of the static resolver and the factory properties of GrowlHttpModule. xUnit creates a new
 * instance for each test and disposes it afterwards, so Dispose resets the resolver, both
 * factories and HttpContext.Current after every test, and no test sees state left behind by
 * another.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Web;
using Xunit;

namespace Dralazo.Growler.Tests
{
    /// <summary>
    /// Everything that touches the static resolver and factories lives here, so that no other
    /// class runs beside it against the same state.
    /// </summary>
    public class ModuleStateTests : IDisposable
    {
        public void Dispose()
        {
            GrowlSystem.SetResolver(null);
            GrowlHttpModule.SerializerFactory = null;
            GrowlHttpModule.DeserializerFactory = null;
            HttpContext.Current = null;
        }

        [Fact]
        public void FactorySetBeforeTheModuleIsKeptAndTheOtherGetsTheDefaults()
        {
            var serializerFactory = new DefaultGrowlSerializerFactory();
            GrowlHttpModule.SerializerFactory = serializerFactory;
            GrowlHttpModule.DeserializerFactory = null;

            // The module is constructed only for its effect on the static factories: the factory
            // set in advance must survive, and the null one must be filled in.
            new GrowlHttpModule();

            Assert.Same(serializerFactory, GrowlHttpModule.SerializerFactory);
            foreach (var typeName in new[] {"info-growl", "warning-growl", "error-growl"})
            {
                var values = new NameValueCollection {{"message", "hi"}, {"type", typeName}};
                // The deserializer factory filled in by the module is expected to handle all three
                // type names and to return a growl whose TypeName equals the requested name.
                var growl = GrowlHttpModule.DeserializerFactory.GetDeserializer(typeName).Deserialize(values);
                Assert.Equal(typeName, growl.TypeName);
                Assert.Equal("hi", growl.Message);
            }
        }

        [Fact]
        public void WithoutAResolverNoticesAreDroppedUntilOneIsSet()
        {
            // The resolver is cleared explicitly, so that the test does not depend on which test
            // ran before it.
            GrowlSystem.SetResolver(null);

            GrowlSystem.Growl(new InfoGrowl("dropped"));

            Assert.False(GrowlSystem.HasGrowls());
            Assert.Empty(GrowlSystem.Growls);

            // A minimal HttpContext, with an empty file name and query and a throwaway writer,
            // gives the binder and the resolver a current context to work against.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(new StringWriter()));
            var stack = new Stack<Growl>();
            // The pusher and the lister share one stack, so whatever Growl pushes is what Growls
            // lists.
            var binder = new GrowlHttpContextBinder(new HttpContextFactoryImp());
            binder.BindPusher(new GrowlPusherImp(stack));
            binder.BindLister(new GrowlListerImp(stack));
            GrowlSystem.SetResolver(new GrowlResolverImp(new HttpContextFactoryImp()));

            GrowlSystem.Growl(new InfoGrowl("kept"));

            Assert.True(GrowlSystem.HasGrowls());
            Assert.Equal(new[] {"kept"}, GrowlSystem.Growls.Select(a => a.Message));
            // Reading Growls is expected to consume the notices, so HasGrowls is false afterwards.
            Assert.False(GrowlSystem.HasGrowls());
        }
    }
}
