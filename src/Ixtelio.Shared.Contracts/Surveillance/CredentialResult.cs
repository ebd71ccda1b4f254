/*
 * Immutable record reporting one credential of a cardholder; its JSON names are fixed by
 * attributes, so renaming a C# property leaves the wire format unchanged.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// The effective window and last use are nullable and serialize as JSON null when absent;
/// IsUsableNow is a stored flag that this record does not derive from those dates.
/// </summary>
public sealed record CredentialResult(
    [property: JsonPropertyName("id")]                Guid           Id,
    [property: JsonPropertyName("cardholderId")]      Guid           CardholderId,
    [property: JsonPropertyName("credentialType")]    string         CredentialType,
    [property: JsonPropertyName("displayMask")]       string         DisplayMask,
    [property: JsonPropertyName("state")]             string         State,
    [property: JsonPropertyName("effectiveFromUtc")]  DateTimeOffset? EffectiveFromUtc,
    [property: JsonPropertyName("effectiveUntilUtc")] DateTimeOffset? EffectiveUntilUtc,
    [property: JsonPropertyName("lastUsedAtUtc")]     DateTimeOffset? LastUsedAtUtc,
    [property: JsonPropertyName("isUsableNow")]       bool           IsUsableNow);
