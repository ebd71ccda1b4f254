using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Wire-level request to record an alarm state change for one alarm panel.
/// </summary>
public sealed record RecordAlarmEventRequest(
    [property: JsonPropertyName("alarmPanelId")] System.Guid AlarmPanelId,
    [property: JsonPropertyName("alarmZoneId")] System.Guid? AlarmZoneId,
    [property: JsonPropertyName("eventType")] string EventType,
    [property: JsonPropertyName("severity")] string Severity,
    [property: JsonPropertyName("occurredAtUtc")] System.DateTimeOffset? OccurredAtUtc,
    [property: JsonPropertyName("relatedEventId")] System.Guid? RelatedEventId);
