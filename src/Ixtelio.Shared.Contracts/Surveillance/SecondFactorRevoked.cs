using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Result of a second-factor revoke: how many recovery codes were retired with it, and a
/// message describing the outcome.
/// </summary>
public sealed record SecondFactorRevoked(
    [property: JsonPropertyName("recoveryCodesRetired")] int RecoveryCodesRetired,
    [property: JsonPropertyName("message")] string Message);
