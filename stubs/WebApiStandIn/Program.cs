// Stand-in for the product's web APIs that the HTTP clients of 002 call (the A1 web API, the DMS, Azubi,
// Anmeldung, ChangeLog, Library and Aktionen APIs, Lernblitz, Zoom and Pruefster), which are not part of
// this code and can't be had here. It knows no endpoint and gives no answers of its own: it answers every
// method and path outside /standin/ with the response set beforehand for that method and path, else 404,
// and keeps each request it receives (method, path with query as sent, headers, body as text) in order.
//
// Control path (JSON):
//   PUT or POST /standin/responses  {"method","path","status","contentType","body"}  sets the response for
//                                   method+path (replacing one set before). A path with a query ("/a?x=1")
//                                   matches only that path and query; a path without one matches that path
//                                   with any query. A request is matched on path+query first, then on path.
//   DELETE /standin/responses       forgets the responses set.
//   GET    /standin/requests        the requests received, oldest first.
//   DELETE /standin/requests        forgets the requests received.
//   Any other request under /standin/ gets 405 and is not recorded.
//
// By hand: dotnet run --project stubs/WebApiStandIn -- --urls http://127.0.0.1:5080
// In-process: StandIn.Build("--urls", "http://127.0.0.1:0"), then StartAsync.
using Microsoft.AspNetCore.Http.Features;

WebApiStandIn.StandIn.Build(args).Run();

namespace WebApiStandIn
{
    public record StandInResponse(string Method, string Path, int Status, string? ContentType, string? Body);

    public record RecordedRequest(string Method, string Path, Dictionary<string, string> Headers, string Body);

    public static class StandIn
    {
        public static WebApplication Build(params string[] args)
        {
            var app = WebApplication.CreateBuilder(args).Build();
            var responses = new Dictionary<(string, string), StandInResponse>();
            var requests = new List<RecordedRequest>();

            app.MapMethods("/standin/responses", ["PUT", "POST"], (StandInResponse response) =>
            {
                var path = response.Path.StartsWith('/') ? response.Path : "/" + response.Path;
                lock (responses)
                    responses[(response.Method.ToUpperInvariant(), path)] = response with { Path = path };
                return Results.NoContent();
            });
            app.MapDelete("/standin/responses", () => { lock (responses) responses.Clear(); return Results.NoContent(); });
            app.MapGet("/standin/requests", () => { lock (requests) return Results.Json(requests.ToList()); });
            app.MapDelete("/standin/requests", () => { lock (requests) requests.Clear(); return Results.NoContent(); });

            app.Map("{**any}", async (HttpContext context) =>
            {
                var request = context.Request;
                var target = context.Features.Get<IHttpRequestFeature>()!.RawTarget;
                if (target.StartsWith("/standin/", StringComparison.Ordinal))
                    return Results.StatusCode(StatusCodes.Status405MethodNotAllowed);

                var body = await new StreamReader(request.Body).ReadToEndAsync();
                var headers = request.Headers.ToDictionary(h => h.Key, h => h.Value.ToString());
                lock (requests)
                    requests.Add(new RecordedRequest(request.Method, target, headers, body));

                StandInResponse? response;
                lock (responses)
                    if (!responses.TryGetValue((request.Method.ToUpperInvariant(), target), out response))
                        responses.TryGetValue((request.Method.ToUpperInvariant(), target.Split('?')[0]), out response);
                if (response == null)
                    return Results.NotFound();
                context.Response.StatusCode = response.Status;
                if (response.ContentType != null)
                    context.Response.ContentType = response.ContentType;
                if (response.Body != null)
                    await context.Response.WriteAsync(response.Body);
                return Results.Empty;
            });

            return app;
        }
    }
}
