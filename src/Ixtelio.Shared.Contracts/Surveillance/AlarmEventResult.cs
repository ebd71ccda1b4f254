/*
 * Read-only alarm event shape sent as JSON, tying each event to one panel and, optionally, to a
 * zone and a related event.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// The acknowledgement time and user are nullable, so an unacknowledged event can carry null for
/// both; EventType, Severity and State are plain strings with no value check here.
/// </summary>
public sealed record AlarmEventResult(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("alarmPanelId")] Guid AlarmPanelId,
    [property: JsonPropertyName("alarmZoneId")] Guid? AlarmZoneId,
    [property: JsonPropertyName("eventType")] string EventType,
    [property: JsonPropertyName("severity")] string Severity,
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("occurredAtUtc")] DateTimeOffset OccurredAtUtc,
    [property: JsonPropertyName("acknowledgedAtUtc")] DateTimeOffset? AcknowledgedAtUtc,
    [property: JsonPropertyName("acknowledgedByUserId")] Guid? AcknowledgedByUserId,
    [property: JsonPropertyName("relatedEventId")] Guid? RelatedEventId);
