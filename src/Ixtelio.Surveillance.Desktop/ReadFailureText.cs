/*
 * Turns an API failure kind, plus any message from the service, into localized text: a title, body
 * and retry label for failed reads, one sentence for failed writes, and lines for data that may be
 * stale. Network and Malformed failures always use fixed local text. Forbidden and the remaining
 * kinds show the service's message when it is not blank and fall back to a key otherwise.
 */
using Ixtelio.Desktop.Foundation;

namespace Ixtelio.Surveillance.Desktop;

// One meaning for a failed call, so the user never meets a raw status code.
public static class ReadFailureText
{
    /// <summary>
    /// Callers supply the title and body keys through words, so each screen picks its own wording;
    /// for example a blank message on a Forbidden failure yields the ForbiddenBody text.
    /// </summary>
    public static ReadFailure For(ApiFailureKind kind, string message, IIxtelioStrings strings, ReadFailureWords words)
    {
        ArgumentNullException.ThrowIfNull(strings);
        ArgumentNullException.ThrowIfNull(words);
        return kind switch
        {
            ApiFailureKind.Network => new(strings.Get(words.OfflineTitle), strings.Get(words.OfflineBody), RetryLabel(kind, strings)),
            ApiFailureKind.Malformed => new(strings.Get(words.ErrorTitle), strings.Get(words.MalformedBody), RetryLabel(kind, strings)),
            ApiFailureKind.Forbidden => new(strings.Get(words.ErrorTitle),
                string.IsNullOrWhiteSpace(message) ? strings.Get(words.ForbiddenBody) : message, RetryLabel(kind, strings)),
            _ => new(strings.Get(words.ErrorTitle),
                string.IsNullOrWhiteSpace(message) ? strings.Get(words.ErrorBody) : message, RetryLabel(kind, strings)),
        };
    }

    // A write failed; the message (when the service gave one) names why.
    public static string WriteMessage(ApiFailure failure, IIxtelioStrings strings, string forbiddenKey)
    {
        ArgumentNullException.ThrowIfNull(failure);
        ArgumentNullException.ThrowIfNull(strings);
        return failure.Kind switch
        {
            ApiFailureKind.Network => strings.Get("local_cameras_offline_body"),
            ApiFailureKind.Malformed => strings.Get("local_cameras_malformed"),
            ApiFailureKind.Forbidden => string.IsNullOrWhiteSpace(failure.Message) ? strings.Get(forbiddenKey) : failure.Message,
            _ => string.IsNullOrWhiteSpace(failure.Message) ? strings.Get("state_error_body") : failure.Message,
        };
    }

    public static string Stale(DateTime? confirmedUtc, IIxtelioStrings strings, string atKey, string nowKey, string neverSeenKey)
    {
        ArgumentNullException.ThrowIfNull(strings);
        // With a confirmation time, the atKey template gets that moment as its one argument,
        // formatted by MomentText with the never-seen text passed along; without one, the nowKey
        // text is returned.
        return confirmedUtc is { } at
            ? strings.Format(atKey, [MomentText.Format(at, strings.Get(neverSeenKey))])
            : strings.Get(nowKey);
    }

    public static string StaleDetail(ApiFailure? failure, IIxtelioStrings strings, string staleKey)
    {
        ArgumentNullException.ThrowIfNull(strings);
        // A null failure, a Network or Malformed failure, or a blank message all give the staleKey
        // text; only other kinds that carry a message show that message.
        return failure is { Kind: ApiFailureKind.Network or ApiFailureKind.Malformed } or null || string.IsNullOrWhiteSpace(failure.Message)
            ? strings.Get(staleKey)
            : failure.Message;
    }

    /// <summary>
    /// Unauthorized, Forbidden and Refused get an empty label instead of the retry word.
    /// </summary>
    private static string RetryLabel(ApiFailureKind kind, IIxtelioStrings strings) =>
        kind is ApiFailureKind.Unauthorized or ApiFailureKind.Forbidden or ApiFailureKind.Refused ? string.Empty : strings.Get("state_retry");
}
