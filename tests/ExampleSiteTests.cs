/*
 * End-to-end tests post the form fields type and message to the live example page and read the
 * notices back from the returned HTML. Each test builds its own HttpClient with its own cookie
 * container, so only that client's cookies carry notices between its requests. Notices turns each
 * `<p class="...">text</p>` into "class:decoded text" for comparison.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Dralazo.Growler.Tests
{
    public class ExampleSiteTests : IClassFixture<ExampleSiteFixture>
    {
        private static HttpClient CreateClient(bool followRedirects)
        {
            return new HttpClient(new HttpClientHandler
                                  {
                                      CookieContainer = new CookieContainer(),
                                      AllowAutoRedirect = followRedirects
                                  });
        }

        private static string Post(HttpClient client, string type, string message)
        {
            var form = new FormUrlEncodedContent(new Dictionary<string, string> {{"type", type}, {"message", message}});
            return client.PostAsync(ExampleSiteFixture.PageUrl, form).Result.Content.ReadAsStringAsync().Result;
        }

        private static string Get(HttpClient client)
        {
            return client.GetStringAsync(ExampleSiteFixture.PageUrl).Result;
        }

        private static string[] Notices(string page)
        {
            // The lazy (.*?) stops at the first closing tag, so adjacent paragraphs are not
            // merged; for example, `<p class="info-growl">first</p>` becomes "info-growl:first".
            // HtmlDecode turns entities back into characters so that an escaped message equals the
            // posted one.
            return Regex.Matches(page, "<p class=\"([^\"]*)\">(.*?)</p>").Cast<Match>()
                        .Select(a => a.Groups[1].Value + ":" + WebUtility.HtmlDecode(a.Groups[2].Value))
                        .ToArray();
        }

        [Fact]
        public void NoticeIsShownOnceAfterTheRedirect()
        {
            // The ampersand, semicolon, plus, equals, percent sign and accented letter test form
            // encoding, storage and HTML escaping in a single round trip.
            const string message = "Tom & Jerry; 1+1=2, 50% café";
            using (var client = CreateClient(true))
            {
                // Because redirects are followed, the POST returns the page after the redirect,
                // which shows the notice; the following GET must show nothing.
                Assert.Equal(new[] {"warning-growl:" + message}, Notices(Post(client, "warning", message)));
                Assert.Empty(Notices(Get(client)));
            }
        }

        [Fact]
        public void UnreadNoticesAreCarriedForward()
        {
            // With redirects off, neither POST response is ever shown, so both notices must still
            // be pending at the GET; they are sorted because the test does not check their display
            // order.
            using (var client = CreateClient(false))
            {
                Post(client, "info", "first");
                Post(client, "error", "second");

                var notices = Notices(Get(client));

                Assert.Equal(new[] {"error-growl:second", "info-growl:first"}, notices.OrderBy(a => a));
            }
        }
    }
}
