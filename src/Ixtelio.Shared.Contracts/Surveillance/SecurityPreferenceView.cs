using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Read model for a user's security preference settings: whether two-factor and one-time
/// passwords are enabled, the access value, and whether the user may change them.
/// </summary>
public sealed record SecurityPreferenceView(
    [property: JsonPropertyName("userId")] Guid UserId,
    [property: JsonPropertyName("twoFactorEnabled")] bool TwoFactorEnabled,
    [property: JsonPropertyName("otpEnabled")] bool OtpEnabled,
    [property: JsonPropertyName("access")] long Access,
    [property: JsonPropertyName("canChange")] bool CanChange);
