// Starts the stand-in for the product's web APIs (stubs/WebApiStandIn) in-process on 127.0.0.1 with a free
// port, once for the tests of the "WebApiStandIn" collection. The clients under test get BaseAddress as their
// HttpClient.BaseAddress, as a host would set it; the helpers set responses and read the requests back
// through the stand-in's control path.
using System.Net.Http.Json;
using Microsoft.AspNetCore.Builder;
using WebApiStandIn;
using Xunit;

namespace AcademyOne.Tests
{
    public sealed class WebApiStandInFixture : IAsyncLifetime
    {
        private WebApplication app = null!;
        private HttpClient control = null!;

        public Uri BaseAddress { get; private set; } = null!;

        public async Task InitializeAsync()
        {
            app = StandIn.Build("--urls", "http://127.0.0.1:0");
            await app.StartAsync();
            BaseAddress = new Uri(app.Urls.First() + "/");
            control = new HttpClient { BaseAddress = BaseAddress };
        }

        public async Task SetResponseAsync(string method, string path, int status, string? contentType, string? body)
        {
            var result = await control.PutAsJsonAsync("standin/responses", new StandInResponse(method, path, status, contentType, body));
            result.EnsureSuccessStatusCode();
        }

        public async Task<List<RecordedRequest>> GetRequestsAsync()
            => (await control.GetFromJsonAsync<List<RecordedRequest>>("standin/requests"))!;

        public async Task ResetAsync()
        {
            (await control.DeleteAsync("standin/requests")).EnsureSuccessStatusCode();
            (await control.DeleteAsync("standin/responses")).EnsureSuccessStatusCode();
        }

        public async Task DisposeAsync()
        {
            control.Dispose();
            await app.DisposeAsync();
        }
    }

    [CollectionDefinition("WebApiStandIn")]
    public class WebApiStandInCollection : ICollectionFixture<WebApiStandInFixture>
    {
    }
}
