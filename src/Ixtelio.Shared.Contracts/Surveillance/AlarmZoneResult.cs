/*
 * Alarm zone summary that always belongs to one panel through its non-nullable AlarmPanelId.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// LastChangedAtUtc is nullable, so a zone can hold null there, and bypass is kept as a separate
/// flag from the State string.
/// </summary>
public sealed record AlarmZoneResult(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("alarmPanelId")] Guid AlarmPanelId,
    [property: JsonPropertyName("zoneKey")] string ZoneKey,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("zoneType")] string ZoneType,
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("isBypassed")] bool IsBypassed,
    [property: JsonPropertyName("lastChangedAtUtc")] DateTimeOffset? LastChangedAtUtc);
