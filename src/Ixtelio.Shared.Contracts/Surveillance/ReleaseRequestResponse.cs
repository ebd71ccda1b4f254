/*
 * Holds one release request as JSON, with each property's camelCase key fixed by its attribute
 * rather than by serializer naming options.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// DecidedAtUtc, DecidedByUserName and DenialReason are nullable; State is a plain string.
/// </summary>
public sealed record ReleaseRequestResponse(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("evidenceLabel")] string EvidenceLabel,
    [property: JsonPropertyName("releasedTo")] string ReleasedTo,
    [property: JsonPropertyName("reason")] string Reason,
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("decidedAtUtc")] DateTimeOffset? DecidedAtUtc,
    [property: JsonPropertyName("decidedByUserName")] string? DecidedByUserName,
    [property: JsonPropertyName("denialReason")] string? DenialReason);
