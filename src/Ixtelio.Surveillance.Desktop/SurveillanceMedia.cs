using System;
using System.Threading;
using System.Threading.Tasks;
using Ixtelio.Desktop.Foundation;
using Windows.Media.Streaming.Adaptive;
using Windows.Media.Core;

namespace Ixtelio.Surveillance.Desktop;

/// <summary>Builds platform media sources through the monitor desktop contract.</summary>
internal static class SurveillanceMedia
{
    /// <summary>Open an HLS live stream, authorising each request with the bearer token.</summary>
    /// <returns>The media source, or null when the address is invalid or the stream cannot be opened.</returns>
    public static async Task<MediaSource?> CreateLiveAsync(string hlsUrl, string token, CancellationToken cancellationToken)
    {
        // Cancellation is checked only here; once the stream open starts it is not observed.
        cancellationToken.ThrowIfCancellationRequested();
        if (!Uri.TryCreate(hlsUrl, UriKind.Absolute, out var uri))
            return null;

        var client = new Windows.Web.Http.HttpClient();
        // The unvalidated append lets the "Bearer " scheme pass as given; an empty token still
        // sends the header with no credential.
        client.DefaultRequestHeaders.TryAppendWithoutValidation("Authorization", "Bearer " + token);

        // The client goes to the adaptive source so the bearer header rides on the playlist and
        // every segment request, not just the first fetch.
        var result = await AdaptiveMediaSource.CreateFromUriAsync(uri, client);
        // A failed open yields null rather than an exception.
        if (result.Status != AdaptiveMediaSourceCreationStatus.Success || result.MediaSource is null)
        {
            client.Dispose();
            return null;
        }

        return MediaSource.CreateFromAdaptiveMediaSource(result.MediaSource);
    }

    /// <summary>Return the native file stream as the contract-designated media source.</summary>
    public static MediaSource? CreateRecording(IxtelioMediaResource resource)
        => MediaSource.CreateFromStream(resource.Stream, resource.ContentType);
}
