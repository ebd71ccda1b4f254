/*
 * Immutable cardholder record whose properties serialize under fixed camelCase JSON names via
 * System.Text.Json attributes.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Both effective bounds are nullable; IsUsableNow is a flag carried as supplied, not computed here
/// from State or those bounds.
/// </summary>
public sealed record CardholderResult(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("cardholderKey")] string CardholderKey,
    [property: JsonPropertyName("displayName")] string DisplayName,
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("effectiveFromUtc")] DateTimeOffset? EffectiveFromUtc,
    [property: JsonPropertyName("effectiveUntilUtc")] DateTimeOffset? EffectiveUntilUtc,
    [property: JsonPropertyName("isUsableNow")] bool IsUsableNow);
