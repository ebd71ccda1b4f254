/*
 * Defines sealed positional records that carry camera-related data as JSON, giving them value
 * equality and immutable properties. Each property's JSON key is fixed by a JsonPropertyName
 * attribute, so renaming a C# property leaves the wire format unchanged.
 */
using System;

namespace Ixtelio.Shared.Contracts.Surveillance
{
    /// <summary>
    /// Carries one whole number of seconds under the key "silenceSeconds". Being an int, it cannot
    /// express fractional seconds.
    /// </summary>
    public sealed record CameraHealthThresholdResponse(
        [property: global::System.Text.Json.Serialization.JsonPropertyName("silenceSeconds")] int SilenceSeconds);

    /// <summary>
    /// LastSeenAtUtc is nullable, so a host can be reported without a last-seen time. State and
    /// Platform are plain strings, so nothing here restricts their values.
    /// </summary>
    public sealed record CameraHostResponse(
        [property: global::System.Text.Json.Serialization.JsonPropertyName("id")] Guid Id,
        [property: global::System.Text.Json.Serialization.JsonPropertyName("displayName")] string DisplayName,
        [property: global::System.Text.Json.Serialization.JsonPropertyName("deviceKey")] string DeviceKey,
        [property: global::System.Text.Json.Serialization.JsonPropertyName("platform")] string Platform,
        [property: global::System.Text.Json.Serialization.JsonPropertyName("agentVersion")] string AgentVersion,
        [property: global::System.Text.Json.Serialization.JsonPropertyName("state")] string State,
        [property: global::System.Text.Json.Serialization.JsonPropertyName("lastSeenAtUtc")] DateTimeOffset? LastSeenAtUtc,
        [property: global::System.Text.Json.Serialization.JsonPropertyName("camerasHeld")] int CamerasHeld);

    /// <summary>
    /// StartsAtUtc is always present, while EndsAtUtc is nullable and may be absent.
    /// </summary>
    public sealed record CameraMaintenanceWindowResponse(
        [property: global::System.Text.Json.Serialization.JsonPropertyName("id")] Guid Id,
        [property: global::System.Text.Json.Serialization.JsonPropertyName("endpointId")] Guid EndpointId,
        [property: global::System.Text.Json.Serialization.JsonPropertyName("reason")] string Reason,
        [property: global::System.Text.Json.Serialization.JsonPropertyName("startsAtUtc")] DateTimeOffset StartsAtUtc,
        [property: global::System.Text.Json.Serialization.JsonPropertyName("endsAtUtc")] DateTimeOffset? EndsAtUtc);

    /// <summary>
    /// Serializes its identifier as "maintenanceId" rather than "id" and adds endpointName and
    /// endedAtUtc. Mapping from CameraMaintenanceWindowResponse therefore needs Id copied into
    /// MaintenanceId by hand, plus an endpoint name and an ended time from elsewhere.
    /// </summary>
    public sealed record CameraMaintenanceWindowView(
        [property: global::System.Text.Json.Serialization.JsonPropertyName("maintenanceId")] Guid MaintenanceId,
        [property: global::System.Text.Json.Serialization.JsonPropertyName("endpointId")] Guid EndpointId,
        [property: global::System.Text.Json.Serialization.JsonPropertyName("endpointName")] string EndpointName,
        [property: global::System.Text.Json.Serialization.JsonPropertyName("reason")] string Reason,
        [property: global::System.Text.Json.Serialization.JsonPropertyName("startsAtUtc")] DateTimeOffset StartsAtUtc,
        [property: global::System.Text.Json.Serialization.JsonPropertyName("endsAtUtc")] DateTimeOffset? EndsAtUtc,
        [property: global::System.Text.Json.Serialization.JsonPropertyName("endedAtUtc")] DateTimeOffset? EndedAtUtc);

    /// <summary>
    /// Token is an integer, while Pan, Tilt and Zoom are doubles. None of these values is
    /// range-checked by the record itself.
    /// </summary>
    public sealed record CameraPresetResponse(
        [property: global::System.Text.Json.Serialization.JsonPropertyName("id")] Guid Id,
        [property: global::System.Text.Json.Serialization.JsonPropertyName("endpointId")] Guid EndpointId,
        [property: global::System.Text.Json.Serialization.JsonPropertyName("name")] string Name,
        [property: global::System.Text.Json.Serialization.JsonPropertyName("token")] int Token,
        [property: global::System.Text.Json.Serialization.JsonPropertyName("pan")] double Pan,
        [property: global::System.Text.Json.Serialization.JsonPropertyName("tilt")] double Tilt,
        [property: global::System.Text.Json.Serialization.JsonPropertyName("zoom")] double Zoom);
}
