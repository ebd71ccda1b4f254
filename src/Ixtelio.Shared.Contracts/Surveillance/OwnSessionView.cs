/*
 * Describes one session as JSON. JsonPropertyName fixes each camelCase wire name, so renaming a C#
 * property does not change the format.
 */
using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// LastUsedAtUtc and EndedAtUtc are nullable, so a session can lack a last-use or end time. State
/// and Status are separate strings, and IsCurrent is a plain flag.
/// </summary>
public sealed record OwnSessionView
(
    [property: JsonPropertyName("sessionId")] Guid SessionId,
    [property: JsonPropertyName("startedAtUtc")] DateTimeOffset StartedAtUtc,
    [property: JsonPropertyName("lastUsedAtUtc")] DateTimeOffset? LastUsedAtUtc,
    [property: JsonPropertyName("endedAtUtc")] DateTimeOffset? EndedAtUtc,
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("status")] string Status,
    [property: JsonPropertyName("isCurrent")] bool IsCurrent,
    [property: JsonPropertyName("userAgent")] string UserAgent,
    [property: JsonPropertyName("ipAddress")] string IpAddress,
    [property: JsonPropertyName("browser")] string Browser,
    [property: JsonPropertyName("operatingSystem")] string OperatingSystem,
    [property: JsonPropertyName("deviceType")] string DeviceType,
    [property: JsonPropertyName("deviceName")] string DeviceName);
