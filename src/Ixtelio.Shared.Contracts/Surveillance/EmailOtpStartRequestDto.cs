using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// The request body for starting an email-OTP sign-in.
/// </summary>
public sealed record EmailOtpStartRequestDto(
    [property: JsonPropertyName("email")] string Email);
