/*
 * Immutable records for detection zones, device actions and device state, mapped to JSON by
 * System.Text.Json through explicit camelCase names, so renaming a C# parameter leaves the wire
 * format unchanged.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// RegionJson is a plain string, so the region serializes as an escaped JSON string rather than a
/// nested object; Sensitivity has no range check here.
/// </summary>
public sealed record DetectionZoneResult(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("endpointId")] Guid EndpointId,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("regionJson")] string RegionJson,
    [property: JsonPropertyName("sensitivity")] int Sensitivity,
    [property: JsonPropertyName("detectionKinds")] IReadOnlyList<string> DetectionKinds,
    [property: JsonPropertyName("isEnabled")] bool IsEnabled);

public sealed record DetectionZoneKindsResponse(
    [property: JsonPropertyName("kinds")] IReadOnlyList<string> Kinds);

public sealed record DeviceActionRequest(
    [property: JsonPropertyName("reason")] string Reason);

/// <summary>
/// State is free text, not an enum, and the three nullable fields can hold null.
/// </summary>
public sealed record DeviceView(
    [property: JsonPropertyName("deviceId")] Guid DeviceId,
    [property: JsonPropertyName("deviceName")] string DeviceName,
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("enrolledAtUtc")] DateTimeOffset EnrolledAtUtc,
    [property: JsonPropertyName("lastSeenAtUtc")] DateTimeOffset? LastSeenAtUtc,
    [property: JsonPropertyName("stateChangedAtUtc")] DateTimeOffset? StateChangedAtUtc,
    [property: JsonPropertyName("stateChangeReason")] string? StateChangeReason);
