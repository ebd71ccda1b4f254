/*
 * Carries the JSON body for saving one alarm zone, with each property bound to a fixed camelCase
 * name through System.Text.Json attributes.
 */
using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Id and LastChangedAtUtc are nullable, while ZoneType and State are plain strings that this
/// record does not check.
/// </summary>
public sealed record SaveAlarmZoneRequest(
    [property: JsonPropertyName("id")] Guid? Id,
    [property: JsonPropertyName("alarmPanelId")] Guid AlarmPanelId,
    [property: JsonPropertyName("zoneKey")] string ZoneKey,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("zoneType")] string ZoneType,
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("isBypassed")] bool IsBypassed,
    [property: JsonPropertyName("lastChangedAtUtc")] DateTimeOffset? LastChangedAtUtc);
