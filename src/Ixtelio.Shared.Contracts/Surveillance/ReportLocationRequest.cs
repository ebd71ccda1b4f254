/*
 * Request body reporting a location for one event; coordinates, accuracy and time are nullable, so
 * the JSON can leave them out and they arrive as null.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record ReportLocationRequest(
    [property: JsonPropertyName("eventId")]
    Guid EventId,
    [property: JsonPropertyName("latitude")]
    double? Latitude,
    [property: JsonPropertyName("longitude")]
    double? Longitude,
    [property: JsonPropertyName("accuracyMeters")]
    double? AccuracyMeters,
    [property: JsonPropertyName("occurredAtUtc")]
    DateTimeOffset? OccurredAtUtc);
