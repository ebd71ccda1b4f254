using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// The reply to starting an email-OTP sign-in.
/// </summary>
public sealed record EmailOtpStartResponseDto(
    [property: JsonPropertyName("message")] string Message,
    [property: JsonPropertyName("notice")] string Notice,
    [property: JsonPropertyName("resendAfterSeconds")] int ResendAfterSeconds,
    [property: JsonPropertyName("codeLength")] int CodeLength);
