/*
 * Carries one event to API clients as an immutable record, with JSON member names pinned by
 * JsonPropertyName whatever naming policy the serializer uses.
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

/// <summary>
/// Kind and State are free-form strings, not enums; the acknowledged and resolved times and Detail
/// are nullable, so clients must handle their absence.
/// </summary>
public sealed record EventResponse(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("endpointId")] Guid EndpointId,
    [property: JsonPropertyName("kind")] string Kind,
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("raisedAtUtc")] DateTimeOffset RaisedAtUtc,
    [property: JsonPropertyName("acknowledgedAtUtc")] DateTimeOffset? AcknowledgedAtUtc,
    [property: JsonPropertyName("resolvedAtUtc")] DateTimeOffset? ResolvedAtUtc,
    [property: JsonPropertyName("detail")] string? Detail);
