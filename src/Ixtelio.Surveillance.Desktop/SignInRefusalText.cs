using Ixtelio.Desktop.Foundation;

namespace Ixtelio.Surveillance.Desktop;

/// <summary>
/// The refusal text for a failed local sign-in. A connection failure or a malformed reply gets its
/// own line from its <c>Kind</c>; the two sign-in codes below get their own line from the failure's
/// reason. Otherwise the failure's own message stands, or the generic sign-in failure line when it
/// has none.
/// </summary>
public static class SignInRefusalText
{
    /// <summary>
    /// Matched exactly against failure.Reason, so the text must equal the reason the server sends.
    /// </summary>
    public const string SecondFactorCodeInvalid = "second-factor.code-invalid";
    public const string LockedOut = "auth.locked-out";

    public static string For(ApiFailure failure, IIxtelioStrings strings)
    {
        if (failure is not null)
        {
            // Kind is checked before Reason, so an unreachable or malformed failure never shows
            // the code-refused or locked-out line, even if it carries one of those reasons.
            switch (failure.Kind)
            {
                case ApiFailureKind.Network:
                    return strings.Get("local_signin_unreachable");
                case ApiFailureKind.Malformed:
                    return strings.Get("local_signin_malformed");
            }

            switch (failure.Reason)
            {
                case SecondFactorCodeInvalid:
                    return strings.Get("local_signin_code_refused");
                case LockedOut:
                    return strings.Get("local_signin_locked_out");
            }
        }

        // A null failure, or one whose message is empty or only whitespace, falls to the generic
        // sign-in failure line; the null check above means failure.Message is only read when
        // failure is set.
        return string.IsNullOrWhiteSpace(failure?.Message)
            ? strings.Get("local_signin_failed")
            : failure.Message;
    }
}
