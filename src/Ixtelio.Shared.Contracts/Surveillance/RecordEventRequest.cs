using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Wire-level request to record an access-control event for a single access point.
/// </summary>
public sealed record RecordEventRequest(
    [property: JsonPropertyName("accessPointId")] System.Guid AccessPointId,
    [property: JsonPropertyName("eventType")] string EventType,
    [property: JsonPropertyName("subjectReference")] string SubjectReference,
    [property: JsonPropertyName("decision")] string Decision,
    [property: JsonPropertyName("occurredAtUtc")] System.DateTimeOffset? OccurredAtUtc,
    [property: JsonPropertyName("relatedEventId")] System.Guid? RelatedEventId);
