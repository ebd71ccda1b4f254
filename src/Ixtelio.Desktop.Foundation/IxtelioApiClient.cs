using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;

namespace Ixtelio.Desktop.Foundation;

/// <summary>
/// The one channel from the desktop to the platform: relative routes against <see cref="Origin"/>, with the
/// member's bearer token and the current language on every request, and every outcome - transport errors, refusals,
/// unreadable bodies, cancellation included - as an <see cref="ApiResult{T}"/>, never a throw.
/// </summary>
public sealed class IxtelioApiClient
{
    /// <summary>The fixed connect timeout; past it the platform counts as unreachable.</summary>
    private static readonly TimeSpan ConnectTimeout = TimeSpan.FromSeconds(10);

    private readonly SessionStore _session;
    private readonly Func<string> _language;
    private readonly HttpClient _http;

    /// <param name="origin">The platform origin every route is resolved against.</param>
    /// <param name="session">The session whose token is sent, and refused on a 401.</param>
    /// <param name="handler">The handler requests go through; null for the network with the fixed connect
    /// timeout (a stand-in handler lets tests run without a server).</param>
    /// <param name="language">Read on every request for its <c>Accept-Language</c>.</param>
    public IxtelioApiClient(Uri origin, SessionStore session, HttpMessageHandler? handler, Func<string> language)
    {
        Origin = origin;
        _session = session;
        _language = language;
        _http = new HttpClient(handler ?? new SocketsHttpHandler { ConnectTimeout = ConnectTimeout });
    }

    public Uri Origin { get; }

    public Task<ApiResult<JsonElement>> GetAsync(string path, CancellationToken cancellationToken)
        => SendAsync(HttpMethod.Get, path, null, cancellationToken);

    public Task<ApiResult<JsonElement>> PostAsync(string path, object body, CancellationToken cancellationToken)
        => SendAsync(HttpMethod.Post, path, Json(body), cancellationToken);

    public Task<ApiResult<JsonElement>> PostAsync(string path, CancellationToken cancellationToken)
        => SendAsync(HttpMethod.Post, path, null, cancellationToken);

    public Task<ApiResult<JsonElement>> PutAsync(string path, object body, CancellationToken cancellationToken)
        => SendAsync(HttpMethod.Put, path, Json(body), cancellationToken);

    public Task<ApiResult<JsonElement>> DeleteAsync(string path, object body, CancellationToken cancellationToken)
        => SendAsync(HttpMethod.Delete, path, Json(body), cancellationToken);

    /// <summary>
    /// Opens a protected media resource: one ranged request learns its true length and content type, and the
    /// returned stream then reads it window by window under the same token.
    /// </summary>
    public async Task<ApiResult<IxtelioMediaResource>> OpenMediaAsync(string path, CancellationToken cancellationToken)
    {
        var token = _session.Token;
        var uri = new Uri(Origin, path);

        try
        {
            using var request = Request(HttpMethod.Get, uri, token, null);
            request.Headers.Range = new RangeHeaderValue(0, 0);
            using var response = await _http.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

            if (!response.IsSuccessStatusCode)
            {
                return ApiResult<IxtelioMediaResource>.Failed(await RefusalAsync(response, token, cancellationToken));
            }

            // A 206 names the whole length in Content-Range; an origin that ignored the range sent all of it.
            var length = response.StatusCode == HttpStatusCode.PartialContent
                ? response.Content.Headers.ContentRange?.Length
                : response.Content.Headers.ContentLength;

            if (length is not { } size)
            {
                return ApiResult<IxtelioMediaResource>.Failed(
                    new ApiFailure(ApiFailureKind.Malformed, (int)response.StatusCode));
            }

            var contentType = response.Content.Headers.ContentType?.MediaType ?? "application/octet-stream";
            return ApiResult<IxtelioMediaResource>.Success(
                new IxtelioMediaResource(new IxtelioMediaStream(_http, uri, token, size), contentType));
        }
        catch (Exception exception) when (Unanswered(exception, cancellationToken) is { } failure)
        {
            return ApiResult<IxtelioMediaResource>.Failed(failure);
        }
    }

    private async Task<ApiResult<JsonElement>> SendAsync(
        HttpMethod method, string path, HttpContent? content, CancellationToken cancellationToken)
    {
        // The token is taken once, so a 401 is matched against the token this request carried.
        var token = _session.Token;

        try
        {
            using var request = Request(method, new Uri(Origin, path), token, content);
            using var response = await _http.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

            if (!response.IsSuccessStatusCode)
            {
                return ApiResult<JsonElement>.Failed(await RefusalAsync(response, token, cancellationToken));
            }

            byte[] body;
            try
            {
                body = await response.Content.ReadAsByteArrayAsync(cancellationToken);
            }
            catch (Exception exception) when (exception is HttpRequestException or IOException)
            {
                return ApiResult<JsonElement>.Failed(
                    new ApiFailure(ApiFailureKind.BodyStreamFailure, (int)response.StatusCode));
            }

            try
            {
                // Cloned so the value outlives the document it was parsed into.
                using var document = JsonDocument.Parse(body);
                return ApiResult<JsonElement>.Success(document.RootElement.Clone());
            }
            catch (JsonException)
            {
                return ApiResult<JsonElement>.Failed(new ApiFailure(ApiFailureKind.Malformed, (int)response.StatusCode));
            }
        }
        catch (Exception exception) when (Unanswered(exception, cancellationToken) is { } failure)
        {
            return ApiResult<JsonElement>.Failed(failure);
        }
    }

    private HttpRequestMessage Request(HttpMethod method, Uri uri, string? token, HttpContent? content)
    {
        var request = new HttpRequestMessage(method, uri) { Content = content };
        request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

        if (token is not null)
        {
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
        }

        // Read on every request, so a language switch applies to the very next call.
        var language = _language();
        if (!string.IsNullOrWhiteSpace(language))
        {
            request.Headers.TryAddWithoutValidation("Accept-Language", language);
        }

        return request;
    }

    /// <summary>
    /// The failure an answered non-success status stands for, with what its <c>problem+json</c> body stated. A 401
    /// on the token that is still the session's ends the session.
    /// </summary>
    private async Task<ApiFailure> RefusalAsync(HttpResponseMessage response, string? token, CancellationToken cancellationToken)
    {
        var status = (int)response.StatusCode;
        var kind = response.StatusCode switch
        {
            HttpStatusCode.Unauthorized => ApiFailureKind.Unauthorized,
            HttpStatusCode.Forbidden => ApiFailureKind.Forbidden,
            _ => ApiFailureKind.Refused,
        };

        // Only the current token is refused: a 401 for one already replaced by a new sign-in says nothing about it.
        if (kind == ApiFailureKind.Unauthorized && token is not null && token == _session.Token)
        {
            _session.Refuse();
        }

        string? message = null, reason = null, traceId = null;
        try
        {
            using var problem = JsonDocument.Parse(await response.Content.ReadAsByteArrayAsync(cancellationToken));
            if (problem.RootElement.ValueKind == JsonValueKind.Object)
            {
                message = Text(problem.RootElement, "detail");
                reason = Text(problem.RootElement, "reason");
                traceId = Text(problem.RootElement, "traceId");
            }
        }
        catch (Exception exception) when (exception is JsonException or HttpRequestException or IOException)
        {
            // A refusal without a readable body is still the refusal its status says.
        }

        return new ApiFailure(kind, status, message, reason, traceId);
    }

    /// <summary>
    /// The failure for a call that got no usable answer: cancelled by the caller, or no path to the platform (which
    /// includes the connect timeout). Null for anything else, which is a fault in the caller.
    /// </summary>
    private static ApiFailure? Unanswered(Exception exception, CancellationToken cancellationToken)
    {
        return exception switch
        {
            OperationCanceledException when cancellationToken.IsCancellationRequested
                => new ApiFailure(ApiFailureKind.Cancelled, null),
            OperationCanceledException or HttpRequestException or IOException
                => new ApiFailure(ApiFailureKind.Network, null),
            _ => null,
        };
    }

    private static string? Text(JsonElement root, string name)
        => root.TryGetProperty(name, out var value) && value.ValueKind == JsonValueKind.String ? value.GetString() : null;

    /// <summary>A request record as JSON by its runtime type, named as its contract says (camelCase by default).</summary>
    private static JsonContent Json(object body) => JsonContent.Create(body, body.GetType());
}
