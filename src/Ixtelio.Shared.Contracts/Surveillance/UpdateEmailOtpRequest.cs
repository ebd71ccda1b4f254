/*
 * Record changing the email OTP setting, with a nullable Enabled flag and the current password.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record UpdateEmailOtpRequest(
    [property: JsonPropertyName("enabled")] bool? Enabled,
    [property: JsonPropertyName("currentPassword")] string CurrentPassword);
