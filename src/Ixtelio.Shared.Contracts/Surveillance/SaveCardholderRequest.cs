/*
 * Carries a cardholder to be saved as JSON: a key, a display name, a state string and an optional
 * validity window.
 */
using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Both effective bounds are nullable, and nothing here checks that the start comes before the end.
/// </summary>
public sealed record SaveCardholderRequest(
    [property: JsonPropertyName("id")] Guid? Id,
    [property: JsonPropertyName("cardholderKey")] string CardholderKey,
    [property: JsonPropertyName("displayName")] string DisplayName,
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("effectiveFromUtc")] DateTimeOffset? EffectiveFromUtc,
    [property: JsonPropertyName("effectiveUntilUtc")] DateTimeOffset? EffectiveUntilUtc);
