using System.Globalization;
using System.Net;
using System.Net.Http.Headers;

namespace Ixtelio.Desktop.Foundation;

/// <summary>
/// The one wire routine behind every media resource: a single bounded read. The request asks for a byte range. An
/// origin that ignores the range answers with the plain body; its leading bytes are skipped under the caller's
/// cancellation, and only the requested window is kept. Kept apart from <see cref="IxtelioMediaStream"/> so the
/// single-read contract is unit-testable against a stubbed handler, without WinRT.
/// </summary>
internal static class IxtelioMediaFetch
{
    /// <summary>
    /// Reads up to <paramref name="count"/> bytes starting at <paramref name="offset"/>; the returned array is its
    /// actual length, so a count at or past the resource's end comes back short (media's EOF).
    /// </summary>
    internal static async Task<byte[]> ReadAsync(
        HttpClient http, Uri uri, string? token, long offset, int count, CancellationToken cancellationToken)
    {
        using var request = new HttpRequestMessage(HttpMethod.Get, uri);
        // Range is inclusive on both ends, so the last byte is offset + count - 1; offset 1024
        // with count 512 asks for bytes 1024-1535.
        request.Headers.Range = new RangeHeaderValue(offset, offset + count - 1);

        // An empty or null token sends the request without Authorization.
        if (!string.IsNullOrEmpty(token))
        {
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
        }

        // The body is read as it arrives so the caller's cancellation interrupts a slow window.
        using var response = await http.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

        switch (response.StatusCode)
        {
            case HttpStatusCode.OK:
            case HttpStatusCode.PartialContent:
                // Only 200 and 206 carry a usable body; every other status falls to the throw
                // below.
                await using (var body = await response.Content.ReadAsStreamAsync(cancellationToken))
                {
                    // The origin that ignored Range answered 200 with the WHOLE resource: walk past the skipped
                    // bytes under the same cancellation rather than holding them, and still take only our window.
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        await SkipAsync(body, offset, cancellationToken);
                    }

                    var buffer = new byte[count];
                    var read = 0;

                    // A single ReadAsync may return fewer bytes than asked, so the loop keeps
                    // reading until the window is full or the body ends.
                    while (read < count)
                    {
                        var n = await body.ReadAsync(buffer.AsMemory(read, count - read), cancellationToken);

                        // A zero read means the body ended early; the bytes read so far are
                        // returned as a short window.
                        if (n == 0)
                        {
                            break;
                        }

                        read += n;
                    }

                    // The full buffer is returned as is; a short read is copied into an exactly
                    // sized array so callers can trust Length.
                    return read == count ? buffer : buffer[..read];
                }

            default:
                // Carrying the status code lets callers tell refusals apart without parsing the
                // message.
                throw new HttpRequestException(
                    $@"The recording answered {((int)response.StatusCode).ToString(CultureInfo.InvariantCulture)}.",
                    null, response.StatusCode);
        }
    }

    /// <summary>
    /// Walks <paramref name="bytes"/> off a non-seekable body in 16 KiB pieces rather than the whole offset at once.
    /// </summary>
    private static async Task SkipAsync(Stream body, long bytes, CancellationToken cancellationToken)
    {
        var scratch = new byte[16 * 1024];
        var left = bytes;

        while (left > 0)
        {
            // The cast is in range because the minimum never exceeds 16 KiB.
            var n = await body.ReadAsync(
                scratch.AsMemory(0, (int)Math.Min(scratch.Length, left)), cancellationToken);

            // A body that ends before the offset is reached leaves nothing to skip, and the
            // caller's loop then returns an empty window.
            if (n == 0)
            {
                return;
            }

            left -= n;
        }
    }
}
