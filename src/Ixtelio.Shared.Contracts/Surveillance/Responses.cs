/*
 * Immutable surveillance API response records, each property pinned to an explicit camelCase JSON
 * name so the wire format stays fixed whatever naming policy the serializer uses. They carry
 * camera command kinds with their value ranges, analytics metrics over a time window, the
 * analytics kind names, and bookmark details.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Pan, Tilt, Zoom and PresetName are typed as strings, not numbers, and nothing in the record ties
/// them to the two boolean flags.
/// </summary>
public sealed record CameraCommandKindOption(
    [property: JsonPropertyName("key")] string Key,
    [property: JsonPropertyName("group")] string Group,
    [property: JsonPropertyName("steerable")] bool Steerable,
    [property: JsonPropertyName("pan")] string Pan,
    [property: JsonPropertyName("tilt")] string Tilt,
    [property: JsonPropertyName("zoom")] string Zoom,
    [property: JsonPropertyName("presetName")] string PresetName,
    [property: JsonPropertyName("atLeastOneNonZeroField")] bool AtLeastOneNonZeroField,
    [property: JsonPropertyName("panTiltTogether")] bool PanTiltTogether);

public sealed record CameraCommandKindsResponse(
    [property: JsonPropertyName("kinds")] IReadOnlyList<CameraCommandKindOption> Kinds,
    [property: JsonPropertyName("ranges")] CameraCommandRanges Ranges);

/// <summary>
/// FromUtc and ToUtc are DateTimeOffset values, so each bound is serialized with its offset.
/// </summary>
public sealed record BusinessAnalyticsResponse(
    [property: JsonPropertyName("kind")] string Kind,
    [property: JsonPropertyName("fromUtc")] DateTimeOffset FromUtc,
    [property: JsonPropertyName("toUtc")] DateTimeOffset ToUtc,
    [property: JsonPropertyName("metrics")] IReadOnlyList<AnalyticsMetric> Metrics);

public sealed record BusinessAnalyticsKindsResponse(
    [property: JsonPropertyName("kinds")] IReadOnlyList<string> Kinds);

/// <summary>
/// Only RecordingId, UpdatedByUserId and UpdatedByEmail are nullable, so only those may serialize
/// as null.
/// </summary>
public sealed record BookmarkResponse(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("endpointId")] Guid EndpointId,
    [property: JsonPropertyName("endpointName")] string EndpointName,
    [property: JsonPropertyName("recordingId")] Guid? RecordingId,
    [property: JsonPropertyName("occurredAtUtc")] DateTimeOffset OccurredAtUtc,
    [property: JsonPropertyName("note")] string Note,
    [property: JsonPropertyName("createdByUserId")] Guid CreatedByUserId,
    [property: JsonPropertyName("createdByEmail")] string CreatedByEmail,
    [property: JsonPropertyName("updatedByUserId")] Guid? UpdatedByUserId,
    [property: JsonPropertyName("updatedByEmail")] string? UpdatedByEmail);
