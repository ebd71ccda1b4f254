/*
 * Maps an API failure to localized KYC error text. Read returns a title and a message, while Write
 * returns the message alone, using the same rules. Network and malformed failures use fixed
 * strings. Forbidden failures and any other kind show the server's message when it has
 * non-whitespace text, otherwise a fixed fallback key.
 */
namespace Ixtelio.Surveillance.Desktop;

using Ixtelio.Desktop.Foundation;

public static class KycFailureText
{
    /// <summary>
    /// The title uses the same key for every failure kind.
    /// </summary>
    public static (string Title, string Message) Read(ApiFailure failure, IIxtelioStrings strings)
    {
        return failure.Kind switch
        {
            ApiFailureKind.Network => (strings.Get("local_kyc_error_title"), strings.Get("local_kyc_error_network")),
            ApiFailureKind.Malformed => (strings.Get("local_kyc_error_title"), strings.Get("local_kyc_error_malformed")),
            ApiFailureKind.Forbidden => (strings.Get("local_kyc_error_title"), string.IsNullOrWhiteSpace(failure.Message) ? strings.Get("local_kyc_error_forbidden") : failure.Message),
            _ => (strings.Get("local_kyc_error_title"), string.IsNullOrWhiteSpace(failure.Message) ? strings.Get("local_kyc_error_body") : failure.Message),
        };
    }

    public static string Write(ApiFailure failure, IIxtelioStrings strings)
    {
        return failure.Kind switch
        {
            ApiFailureKind.Network => strings.Get("local_kyc_error_network"),
            ApiFailureKind.Malformed => strings.Get("local_kyc_error_malformed"),
            ApiFailureKind.Forbidden => string.IsNullOrWhiteSpace(failure.Message) ? strings.Get("local_kyc_error_forbidden") : failure.Message,
            _ => string.IsNullOrWhiteSpace(failure.Message) ? strings.Get("local_kyc_error_body") : failure.Message,
        };
    }
}
