using System.Text.RegularExpressions;

namespace Ixtelio.Desktop.Foundation;

// WHY a taxonomy rather than free-form exception messages: every failure renders into a panel that shared-device
// operators see, so the wording is fixed here — even payment-status-unknown, where the server may or may
// not have allowed the charge, so the words there are load-bearing.
public static class UserMessages
{
    public const string Unexpected =
        "Something went wrong. Please try again. If the problem continues, contact support.";

    public const string Network = "Connection lost. Check your internet connection and try again.";

    public const string NotSignedIn = "Sign in to continue.";
    public const string Permission = "You don't have permission to perform this action.";
    public const string Conflict = "This was already changed. Refresh the page and try again.";
    public const string RateLimited = "Too many attempts. Wait a moment and try again.";
    /// <summary>
    /// Used only when passed in as the message; no kind maps to it, so the wording stays under the
    /// caller's control.
    /// </summary>
    public const string PaymentStatusUnconfirmed =
        "We couldn't confirm your payment status. Please check your transaction status before trying again.";

    /// <summary>
    /// " at " with its spaces catches stack-trace frames without matching words like "that"; "0x"
    /// catches hex error codes.
    /// </summary>
    private static readonly Regex TechnicalText = new(
        @"(exception|stack trace|sql|postgres|postgresql|npgsql|database|system\.|0x)| at |c:\\|/api/",
        RegexOptions.IgnoreCase | RegexOptions.Compiled);

    // WHY `message` pass-through: only the named operations that own a precise, already-audited sentence
    // supply one, and it is used only when it does not itself look technical - so a caller that stuffs
    // `ex.Message` into `message` still gets the generic sentence rather than a leaked exception or stack trace.
    public static string For(ApiFailureKind kind, int? statusCode = null, string? message = null)
    {
        // A caller's sentence wins over the kind, so it is used only when no technical pattern
        // matches; a blank message falls through to the kind.
        if (!string.IsNullOrWhiteSpace(message) && !TechnicalText.IsMatch(message))
            return message;

        // Refused, Malformed and Cancelled share the status-code fallback, so with no 409 or 429
        // they read as the generic sentence.
        return kind switch
        {
            ApiFailureKind.Network => Network,
            ApiFailureKind.Unauthorized => NotSignedIn,
            ApiFailureKind.Forbidden => Permission,
            _ => statusCode switch
            {
                409 => Conflict,
                429 => RateLimited,
                _ => Unexpected,
            },
        };
    }
}

// The kinds a failed call to the platform ends in: desktop code only ever matches the kind, never a
// message string.
public enum ApiFailureKind
{
    /// <summary>No path to the server at all: name resolution, TCP, TLS (closed hotel Wi-Fi included), or the
    /// fixed Connect timeout.</summary>
    Network,

    /// <summary>
    /// Unauthorized maps to the sign-in prompt and Forbidden to the permission sentence, whatever
    /// the status code.
    /// </summary>
    Unauthorized,
    Forbidden,

    /// <summary>The platform would not hand out a customer token for this sign-in - an account or tenant
    /// refusal, a rate limit, a lockout, or a malformed response.</summary>
    Refused,

    /// <summary>The platform answered with a body it could not read as the shared ok/message/code envelope on
    /// an endpoint that promises one.</summary>
    Malformed,

    /// <summary>The call was cancelled, not failed. A superseded search, or the ten-minute abandonment of the
    /// verification model.</summary>
    Cancelled,

    /// <summary>The answer's status arrived but its body broke off while it was being read.</summary>
    BodyStreamFailure,

    /// <summary>The route did not answer the way its contract promises.</summary>
    RouteMiscontract,
}
