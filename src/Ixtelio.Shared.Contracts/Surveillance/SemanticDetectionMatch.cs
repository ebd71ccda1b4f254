using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// One detection row for a semantic-search page. `Confidence` is the detector's certainty;
/// `Score` is the search relevance score. DetectionType labels what kind of thing was matched;
/// Title is a human-facing label.
/// </summary>
public sealed record SemanticDetectionMatch(
    [property: JsonPropertyName("detectionId")] Guid DetectionId,
    [property: JsonPropertyName("endpointId")] Guid EndpointId,
    [property: JsonPropertyName("occurredAtUtc")] DateTimeOffset OccurredAtUtc,
    [property: JsonPropertyName("detectionType")] string DetectionType,
    [property: JsonPropertyName("confidence")] double Confidence,
    [property: JsonPropertyName("score")] double Score,
    [property: JsonPropertyName("title")] string Title);
