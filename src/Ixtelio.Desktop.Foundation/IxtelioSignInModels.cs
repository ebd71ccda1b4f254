namespace Ixtelio.Desktop.Foundation;

/// <summary>
/// One attempt's answer as the session reads it: a token on success, otherwise what refused.
/// </summary>
/// <param name="Token">The credential the end seated, or <see langword="null" /> when the attempt refused.</param>
/// <param name="Failure">What refused the exchange, or <see langword="null" /> when it never asked the end.</param>
/// <param name="Refusal">What the end stated about a refusal (<c>problem+json</c> <c>detail</c>), kept apart from
/// <paramref name="Failure"/>.</param>
public sealed record IxtelioSignInOutcome(string? Token, ApiFailure? Failure, string? Refusal);

/// <summary>
/// The sign-in window's words, each looked up by key through the injected string source.
/// </summary>
public sealed record IxtelioSignInTexts(
    string Product,
    string Title,
    string Subtitle,
    string EmailLabel,
    string EmailHint,
    string PasswordLabel,
    string PasswordHint,
    string ErrorTitle,
    string Submit,
    string Working,
    string Refused,
    string Unreachable,
    string Malformed,
    string EmailRequired,
    string PasswordRequired)
{
    /// <summary>
    /// The named strings the sign-in window composes: each line is a lookup through the injected
    /// <see cref="IIxtelioStrings"/>; the product line comes from <paramref name="productKey"/>.
    /// </summary>
    public static IxtelioSignInTexts From(IIxtelioStrings strings, string productKey)
    {
        // The argument order must follow the record's constructor order; a swapped pair compiles
        // and silently shows the wrong wording.
        return new IxtelioSignInTexts(
            strings.Get(productKey),
            strings.Get("signin_title"),
            strings.Get("signin_subtitle"),
            strings.Get("signin_email"),
            strings.Get("local_signin_email_hint"),
            strings.Get("signin_password"),
            strings.Get("local_signin_password_hint"),
            strings.Get("local_signin_error_title"),
            strings.Get("signin_submit"),
            strings.Get("signin_working"),
            strings.Get("local_signin_failed"),
            strings.Get("local_signin_unreachable"),
            strings.Get("local_signin_malformed"),
            strings.Get("local_signin_email_required"),
            strings.Get("local_signin_password_required"));
    }
}

/// <summary>
/// Which wording explains a failed sign-in — the pure half, so the split and the fallback that keeps the window from
/// ever showing a blank are proven without a dialog.
/// </summary>
public static class IxtelioSignInSentences
{
    /// <summary>
    /// The sentence to announce: a network failure shows the unreachable wording, a malformed answer the malformed
    /// wording; any other outcome shows what was stated — the failure's message, else the end's refusal — and falls
    /// back to the catalog's refusal when nothing was stated.
    /// </summary>
    public static string For(IxtelioSignInOutcome outcome, IxtelioSignInTexts texts)
    {
        // A null Failure yields a null Kind and falls to the last arm, so a bare refusal still
        // shows its stated text.
        return outcome.Failure?.Kind switch
        {
            ApiFailureKind.Network => texts.Unreachable,
            ApiFailureKind.Malformed => texts.Malformed,
            _ => Stated(outcome) ?? texts.Refused,
        };
    }

    /// <summary>
    /// The kinds that say the credentials or the access were refused.
    /// </summary>
    public static bool IsCorrectable(ApiFailureKind kind)
    {
        // Network and malformed failures are not listed, so they never count as correctable.
        return kind is ApiFailureKind.Unauthorized or ApiFailureKind.Forbidden or ApiFailureKind.Refused;
    }

    /// <summary>
    /// The failure's own message, else what the end said on its way out (<c>problem+json</c> <c>detail</c>), or none.
    /// </summary>
    private static string? Stated(IxtelioSignInOutcome outcome)
    {
        // A message of only whitespace counts as none, so the refusal or the catalog text is used
        // instead of a blank line.
        return string.IsNullOrWhiteSpace(outcome.Failure?.Message)
            ? (string.IsNullOrWhiteSpace(outcome.Refusal) ? null : outcome.Refusal)
            : outcome.Failure!.Message;
    }
}
