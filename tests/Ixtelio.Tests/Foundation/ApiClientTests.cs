/*
 * Drives the desktop API client through a fake message handler that answers each request from a
 * delegate, so tests see exactly what goes out and choose what comes back. The tests cover what a
 * request carries, and how non-value answers, network errors and cancellation become failures.
 * They also cover when a 401 ends the shared session and how a ranged media answer reports total
 * length and type. The session and the language field are instance state that the client reads at
 * send time, so changes between calls show up in the next request.
 */
using System.Net;
using System.Text;
using Ixtelio.Desktop.Foundation;
using Xunit;

namespace Ixtelio.Tests.Foundation;

public class ApiClientTests
{
    private static readonly Uri Origin = new("http://127.0.0.1:5080/");
    /// <summary>
    /// Every client built by Client shares this session, so a token begun in a test or inside a
    /// handler is what the client sends and what a 401 can end.
    /// </summary>
    private readonly SessionStore _session = new();
    /// <summary>
    /// The client reads this through the lambda passed to it, so reassigning it changes the
    /// Accept-Language of later requests.
    /// </summary>
    private string _language = "en";

    /// <summary>
    /// Routes every send to the given delegate, so no request leaves the process.
    /// </summary>
    private sealed class Handler(Func<HttpRequestMessage, CancellationToken, Task<HttpResponseMessage>> answer)
        : HttpMessageHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            => answer(request, cancellationToken);
    }

    /// <summary>
    /// The Pascal-case properties show that the body is serialized in camel case.
    /// </summary>
    private sealed record Probe(string DisplayName, int PageSize);

    private IxtelioApiClient Client(Func<HttpRequestMessage, CancellationToken, Task<HttpResponseMessage>> answer)
        => new(Origin, _session, new Handler(answer), () => _language);

    private static HttpResponseMessage Answer(HttpStatusCode status, string body, string type = "application/json")
        => new(status) { Content = new StringContent(body, Encoding.UTF8, type) };

    [Fact]
    public async Task SendsRouteTokenLanguageAndCamelCaseBodyAndReturnsADetachedValue()
    {
        var seen = new List<string>();
        _session.Begin("token-1", "a@example.test");
        var client = Client(async (request, ct) =>
        {
            var body = request.Content is null ? "" : await request.Content.ReadAsStringAsync(ct);
            seen.Add($"{request.Method} {request.RequestUri} {request.Headers.Authorization} {string.Join(",", request.Headers.AcceptLanguage)} {body}");
            return Answer(HttpStatusCode.OK, """{"items":[1]}""");
        });

        // The relative path joins onto Origin with its query kept. A GET has no body, hence the
        // trailing space in the first expected line.
        var read = await client.GetAsync("api/v1/surveillance/endpoints?take=2&skip=0", default);
        _language = "hi";
        await client.PostAsync("api/v1/surveillance/sign-in", (object)new Probe("Hall", 3), default);

        Assert.True(read.Succeeded);
        // The value is read after the exchange has finished, so it must not depend on the response
        // still being alive.
        Assert.Equal(1, read.Value.GetProperty("items")[0].GetInt32());
        Assert.Equal(
            [
                "GET http://127.0.0.1:5080/api/v1/surveillance/endpoints?take=2&skip=0 Bearer token-1 en ",
                """POST http://127.0.0.1:5080/api/v1/surveillance/sign-in Bearer token-1 hi {"displayName":"Hall","pageSize":3}""",
            ],
            seen);
    }

    /// <summary>
    /// Problem details supply message and reason when present. An empty 409 gives Refused with
    /// neither, and a 200 whose body is not JSON is Malformed rather than a success.
    /// </summary>
    [Theory]
    [InlineData(HttpStatusCode.Forbidden, """{"detail":"Not yours.","reason":"scope.denied"}""", ApiFailureKind.Forbidden, "Not yours.", "scope.denied")]
    [InlineData(HttpStatusCode.Conflict, "", ApiFailureKind.Refused, null, null)]
    [InlineData(HttpStatusCode.OK, "<html>", ApiFailureKind.Malformed, null, null)]
    [InlineData(HttpStatusCode.Unauthorized, """{"reason":"auth.locked-out"}""", ApiFailureKind.Unauthorized, null, "auth.locked-out")]
    public async Task AnswersThatAreNotAValueComeBackAsFailures(
        HttpStatusCode status, string body, ApiFailureKind kind, string? message, string? reason)
    {
        var result = await Client((_, _) => Task.FromResult(Answer(status, body))).GetAsync("api/v1/x", default);

        Assert.False(result.Succeeded);
        // A failure carries no parsed value, so its value kind stays the default.
        Assert.Equal(default, result.Value.ValueKind);
        Assert.Equal(new ApiFailure(kind, (int)status, message, reason), result.Failure);
    }

    [Fact]
    public async Task UnreachableAndCancelledCallsComeBackAsFailures()
    {
        using var cancel = new CancellationTokenSource();
        var unreachable = Client((_, _) => throw new HttpRequestException("refused"));
        // Waits until the token cancels, so the call is still pending when Cancel fires.
        var pending = Client(async (_, ct) => { await Task.Delay(Timeout.Infinite, ct); return Answer(HttpStatusCode.OK, "{}"); });

        var network = await unreachable.GetAsync("api/v1/x", default);
        // Not awaited yet: the call starts first and cancellation arrives while it is in flight.
        var waiting = pending.GetAsync("api/v1/x", cancel.Token);
        cancel.Cancel();

        Assert.Equal(ApiFailureKind.Network, network.Failure?.Kind);
        Assert.Equal(ApiFailureKind.Cancelled, (await waiting).Failure?.Kind);
    }

    [Fact]
    public async Task A401OnTheCurrentTokenEndsTheSessionButNotOnAReplacedOne()
    {
        _session.Begin("old", "a@example.test");
        // The handler swaps in a new token before answering 401. The refusal then belongs to the
        // old token, so the session keeps the new one.
        var replaced = await Client((_, _) =>
        {
            _session.Begin("new", "a@example.test");
            return Task.FromResult(Answer(HttpStatusCode.Unauthorized, ""));
        }).GetAsync("api/v1/x", default);
        Assert.Equal("new", _session.Token);

        // This 401 answers the token that is still current, so the session ends with TokenRefused.
        var refused = await Client((_, _) => Task.FromResult(Answer(HttpStatusCode.Unauthorized, ""))).GetAsync("api/v1/x", default);

        Assert.Equal(ApiFailureKind.Unauthorized, replaced.Failure?.Kind);
        Assert.Equal(ApiFailureKind.Unauthorized, refused.Failure?.Kind);
        Assert.Null(_session.Token);
        Assert.Equal(SessionEndReason.TokenRefused, _session.EndReason);
    }

    [Fact]
    public async Task OpenMediaTakesTheResourcesWholeLengthAndTypeFromARangedAnswer()
    {
        string? range = null;
        // The client asks for only the first byte. The Content-Range total of 1234 becomes the
        // stream length even though one byte came back.
        var opened = await Client((request, _) =>
        {
            range = request.Headers.Range?.ToString();
            var answer = Answer(HttpStatusCode.PartialContent, "x", "video/mp4");
            answer.Content.Headers.ContentRange = new(0, 0, 1234);
            return Task.FromResult(answer);
        }).OpenMediaAsync("api/v1/surveillance/recordings/r1/media", default);

        Assert.Equal("bytes=0-0", range);
        Assert.Equal(1234, opened.Value?.Stream.Length);
        Assert.Equal("video/mp4", opened.Value?.ContentType);
    }
}
