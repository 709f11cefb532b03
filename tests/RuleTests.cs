/*
 * Unit tests of the serialization rules without a web server: type names with no registration,
 * duplicate registrations, a cookie with no type, and cookie filtering by name and expiry. Each
 * test builds its own factories, so no static state is involved.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Web;
using Xunit;

namespace Dralazo.Growler.Tests
{
    public class RuleTests
    {
        /// <summary>
        /// The test double returns a fixed name and counts its calls, which lets a test prove that
        /// name generation was never reached.
        /// </summary>
        private class CountingNameGenerator : GrowlCookieNameGenerator
        {
            public int Calls { get; private set; }

            public string GenerateCookieName()
            {
                Calls++;
                return "growl-message-test";
            }
        }

        [Fact]
        public void UnregisteredTypeNameThrowsBeforeAnyCookie()
        {
            var nameGenerator = new CountingNameGenerator();
            // The factory is new and empty, so "info-growl" has no serializer in this test.
            var serializer = new GrowlCookieSerializer(new DefaultGrowlSerializerFactory(), nameGenerator);

            var exception = Assert.Throws<NoSerializerFoundException>(() => serializer.Serialize(new InfoGrowl("hi")));

            Assert.Equal("info-growl", exception.RequestedTypeName);
            // Zero calls shows that the serializer lookup fails before any cookie name is
            // generated.
            Assert.Equal(0, nameGenerator.Calls);
        }

        [Fact]
        public void CookieTypeWithoutDeserializerThrows()
        {
            // The collection initializer adds the message and type subkeys to the cookie's Values.
            var cookie = new HttpCookie("growl-message-a") {Values = {{"message", "hi"}, {"type", "odd-growl"}}};
            var deserializer = new GrowlCookieDeserializer(new DefaultGrowlDeserializerFactory());

            // ToList forces the result to be enumerated inside the lambda, so even a lazily
            // produced sequence reaches the missing-deserializer check.
            var exception = Assert.Throws<NoDeserializerFoundException>(() => deserializer.Deserialize(new[] {cookie}).ToList());

            Assert.Equal("odd-growl", exception.RequestedTypeName);
        }

        [Fact]
        public void DefaultDeserializerRejectsAMissingType()
        {
            // Only the message key is present; there is no type entry.
            var values = new NameValueCollection {{"message", "hi"}};

            var exception = Assert.Throws<GrowlTypeCouldNotBeResolvedByDeserializerException>(() => new DefaultGrowlDeserializer().Deserialize(values));

            // The reported type is null because the input gave none.
            Assert.Null(exception.GrowlMessageType);
        }

        [Fact]
        public void RegisteringOneTypeNameTwiceThrows()
        {
            var serializerFactory = new DefaultGrowlSerializerFactory();
            serializerFactory.RegisterSerializer("info-growl", new DefaultGrowlSerializer());
            var deserializerFactory = new DefaultGrowlDeserializerFactory();
            deserializerFactory.RegisterDeserializer("info-growl", new DefaultGrowlDeserializer());

            Assert.Throws<ArgumentException>(() => serializerFactory.RegisterSerializer("info-growl", new DefaultGrowlSerializer()));
            Assert.Throws<ArgumentException>(() => deserializerFactory.RegisterDeserializer("info-growl", new DefaultGrowlDeserializer()));
        }

        [Fact]
        public void FilterKeepsOnlyUnexpiredNoticeCookies()
        {
            // A cookie without Expires keeps the default DateTime.MinValue and must count as
            // unexpired; the 30-second margins keep the other two cases clear of clock timing.
            var noExpiry = new HttpCookie("growl-message-a");
            var future = new HttpCookie("growl-message-b") {Expires = DateTime.UtcNow.AddSeconds(30)};
            var expired = new HttpCookie("growl-message-c") {Expires = DateTime.UtcNow.AddSeconds(-30)};
            var other = new HttpCookie("session");

            var kept = new DefaultGrowlCookieFilter().GetFilteredCookies(new[] {noExpiry, future, expired, other});

            // The expired cookie and the cookie whose name lacks the notice prefix are dropped,
            // and the kept cookies stay in input order.
            Assert.Equal(new[] {noExpiry, future}, kept);
        }
    }
}
