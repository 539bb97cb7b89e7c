using System.Net;
using System.Text.Json;
using lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1WebApi;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Texte;
using Xunit;

namespace AcademyOne.Tests
{
    /// <summary>
    /// Tests in one xUnit collection share the fixture and do not run in parallel, so one test's
    /// requests are not mixed with another's.
    /// </summary>
    [Collection("WebApiStandIn")]
    public class TexteHttpClientTests
    {
        private readonly WebApiStandInFixture standIn;

        public TexteHttpClientTests(WebApiStandInFixture standIn) => this.standIn = standIn;

        [Fact]
        public async Task J118_TexteHttpClient_GetA1TexteAsync_posts_the_key_and_reads_the_texts_answered()
        {
            await standIn.ResetAsync();
            var id = Guid.NewGuid();
            await standIn.SetResponseAsync("POST", "/api/texte/geta1texte", 200, "application/json",
                $$"""[{"id":"{{id}}","textKey":"Portal.Login.Titel","plattform":2,"variante":3,"text":"<b>Willkommen</b>","isHtml":true}]""");
            var client = new TexteHttpClient(new HttpClient { BaseAddress = standIn.BaseAddress });

            var (response, texte) = await client.GetA1TexteAsync(new TextKeyVarianteModel { TextKey = "Portal.Login.Titel", VariantenId = 3 });

            var request = Assert.Single(await standIn.GetRequestsAsync());
            Assert.Equal("POST", request.Method);
            Assert.Equal("/api/texte/geta1texte", request.Path);
            Assert.StartsWith("application/json", request.Headers["Content-Type"]);
            var sent = JsonDocument.Parse(request.Body).RootElement;
            // JsonElement.GetProperty is case-sensitive, so this requires the client to send the
            // PascalCase names TextKey and VariantenId.
            Assert.Equal("Portal.Login.Titel", sent.GetProperty("TextKey").GetString());
            Assert.Equal(3, sent.GetProperty("VariantenId").GetInt32());

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            var text = Assert.Single(texte!);
            Assert.Equal(id, text.Id);
            Assert.Equal("Portal.Login.Titel", text.TextKey);
            Assert.Equal(2, text.Plattform);
            Assert.Equal(3, text.Variante);
            Assert.Equal("<b>Willkommen</b>", text.Text);
            Assert.True(text.IsHtml);
            // The stubbed JSON has no isPublic field, so the deserialized value must stay null.
            Assert.Null(text.IsPublic);
        }

        [Fact]
        public async Task TexteHttpClient_puts_each_key_in_the_query_and_gives_no_list_on_a_failed_status()
        {
            await standIn.ResetAsync();
            await standIn.SetResponseAsync("GET", "/api/texte/gettexte", 200, "application/json", """[{"textKey":"a.b"},{"textKey":"c"}]""");
            var client = new TexteHttpClient(new HttpClient { BaseAddress = standIn.BaseAddress });

            var (_, texte) = await client.GetTexteFromTextKeyListAsync(["a.b", "c"]);
            var (failed, keine) = await client.GetTexteAsync("Portal.Login");

            var requests = await standIn.GetRequestsAsync();
            // A key list becomes repeated textkey query parameters, while a single key goes into
            // the path itself.
            Assert.Equal(["/api/texte/gettexte?textkey=a.b&textkey=c", "/api/texte/Portal.Login"], requests.Select(r => r.Path));
            Assert.Equal(["a.b", "c"], texte!.Select(t => t.TextKey));
            Assert.Equal(HttpStatusCode.NotFound, failed.StatusCode);
            Assert.Null(keine);
        }
    }
}
