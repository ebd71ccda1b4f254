/*
 * Immutable record describing a recording request for an endpoint, with each property serialized
 * under an explicit camelCase JSON name.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// State is a plain string, not an enum, and both timestamps are DateTimeOffset, so each carries
/// its own offset.
/// </summary>
public sealed record RequestedRecording(
    [property: JsonPropertyName("recordingId")] Guid RecordingId,
    [property: JsonPropertyName("endpointId")] Guid EndpointId,
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("askedAtUtc")] DateTimeOffset AskedAtUtc,
    [property: JsonPropertyName("windowEndsAtUtc")] DateTimeOffset WindowEndsAtUtc,
    [property: JsonPropertyName("mediaContentTypes")] IReadOnlyList<string> MediaContentTypes);
