/*
 * Holds two payloads used in second-factor setup, each an immutable record with fixed camelCase
 * JSON names.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record SecondFactorRecoverySet(
    IReadOnlyList<string> RecoveryCodes,
    string Message)
{
    /// <summary>
    /// The list type offers no way to add or remove codes through this property.
    /// </summary>
    [JsonPropertyName("recoveryCodes")]
    public IReadOnlyList<string> RecoveryCodes { get; init; } = RecoveryCodes;

    [JsonPropertyName("message")]
    public string Message { get; init; } = Message;
}

public sealed record SecondFactorBegin(
    string ManualKey,
    string OtpauthUri)
{
    [JsonPropertyName("manualKey")]
    public string ManualKey { get; init; } = ManualKey;

    /// <summary>
    /// Kept as a raw otpauth URI string, not parsed or validated here.
    /// </summary>
    [JsonPropertyName("otpauthUri")]
    public string OtpauthUri { get; init; } = OtpauthUri;
}
