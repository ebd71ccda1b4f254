using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// One recorded activity on an incident's timeline.
/// </summary>
public sealed record IncidentActivityResponse(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("incidentId")] Guid IncidentId,
    [property: JsonPropertyName("summary")] string Summary,
    [property: JsonPropertyName("occurredAtUtc")] DateTimeOffset OccurredAtUtc);
