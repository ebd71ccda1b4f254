using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// The request body for checking an email-OTP code.
/// </summary>
public sealed record EmailOtpVerifyRequestDto(
    [property: JsonPropertyName("email")] string Email,
    [property: JsonPropertyName("code")] string Code);
