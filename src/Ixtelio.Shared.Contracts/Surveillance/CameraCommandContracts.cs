/*
 * Defines the JSON messages exchanged with the camera service. A command request goes out, and a
 * command response, a health result or a refusal message comes back. The ranges record carries the
 * limits for pan, tilt, zoom and preset name length. Each wire name is fixed by JsonPropertyName,
 * so renaming a C# property leaves the JSON unchanged, but editing an attribute string changes the
 * wire format.
 */
using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Pan, Tilt and Zoom may be null; under default serializer options a null is still written as a
/// JSON null rather than dropped.
/// </summary>
public sealed record CameraCommandRequestDto(
    [property: JsonPropertyName("kind")] string Kind,
    [property: JsonPropertyName("pan")] double? Pan,
    [property: JsonPropertyName("tilt")] double? Tilt,
    [property: JsonPropertyName("zoom")] double? Zoom,
    [property: JsonPropertyName("presetName")] string PresetName,
    [property: JsonPropertyName("idempotencyKey")] string IdempotencyKey);

public sealed record CameraCommandResponse(
    [property: JsonPropertyName("endpointId")] Guid EndpointId,
    [property: JsonPropertyName("commandId")] Guid CommandId,
    [property: JsonPropertyName("kind")] string Kind,
    [property: JsonPropertyName("status")] string Status,
    [property: JsonPropertyName("expiresAtUtc")] DateTimeOffset ExpiresAtUtc);

/// <summary>
/// LastSeenAtUtc and QuietSeconds are nullable, so a health result can arrive with no contact
/// recorded.
/// </summary>
public sealed record CameraHealthResult(
    [property: JsonPropertyName("endpointId")] Guid EndpointId,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("lastSeenAtUtc")] DateTimeOffset? LastSeenAtUtc,
    [property: JsonPropertyName("quietSeconds")] long? QuietSeconds,
    [property: JsonPropertyName("maintenanceReason")] string MaintenanceReason,
    [property: JsonPropertyName("needsAttention")] bool NeedsAttention);

public sealed record CameraHealthRefusalResponse(
    [property: JsonPropertyName("message")] string Message);

public sealed record CameraCommandRange(
    [property: JsonPropertyName("least")] double Least,
    [property: JsonPropertyName("most")] double Most);

/// <summary>
/// Holds one least-to-most pair per axis, while the preset name limit is a single length rather
/// than a range.
/// </summary>
public sealed record CameraCommandRanges(
    [property: JsonPropertyName("pan")] CameraCommandRange Pan,
    [property: JsonPropertyName("tilt")] CameraCommandRange Tilt,
    [property: JsonPropertyName("zoom")] CameraCommandRange Zoom,
    [property: JsonPropertyName("presetNameMostLength")] int PresetNameMostLength);
