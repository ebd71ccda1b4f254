/*
 * Defines the JSON body of a detection search as an immutable record in which every property is
 * nullable, so any filter, the paging block or the match limit can be left out. Each property has
 * a fixed camelCase wire name.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Each explicit property shares its name with a constructor parameter and takes its value from it.
/// It replaces the generated property so the JSON name can be pinned, whatever naming policy the
/// serializer uses.
/// </summary>
public sealed record SearchDetectionsRequest(
    string? Query,
    Guid? EndpointId,
    Guid? LocationNodeId,
    string? DetectionType,
    double? MinimumConfidence,
    DateTimeOffset? FromUtc,
    DateTimeOffset? ToUtc,
    DetectionSearchPageRequest? Page,
    bool? Approved,
    string? Reason,
    double? MinimumScore,
    int? MaximumMatches)
{
    [JsonPropertyName("query")]
    public string? Query { get; init; } = Query;

    [JsonPropertyName("endpointId")]
    public Guid? EndpointId { get; init; } = EndpointId;

    [JsonPropertyName("locationNodeId")]
    public Guid? LocationNodeId { get; init; } = LocationNodeId;

    [JsonPropertyName("detectionType")]
    public string? DetectionType { get; init; } = DetectionType;

    [JsonPropertyName("minimumConfidence")]
    public double? MinimumConfidence { get; init; } = MinimumConfidence;

    [JsonPropertyName("fromUtc")]
    public DateTimeOffset? FromUtc { get; init; } = FromUtc;

    [JsonPropertyName("toUtc")]
    public DateTimeOffset? ToUtc { get; init; } = ToUtc;

    /// <summary>
    /// Paging is nested as its own object under "page", not mixed in with the filters.
    /// </summary>
    [JsonPropertyName("page")]
    public DetectionSearchPageRequest? Page { get; init; } = Page;

    [JsonPropertyName("approved")]
    public bool? Approved { get; init; } = Approved;

    [JsonPropertyName("reason")]
    public string? Reason { get; init; } = Reason;

    [JsonPropertyName("minimumScore")]
    public double? MinimumScore { get; init; } = MinimumScore;

    [JsonPropertyName("maximumMatches")]
    public int? MaximumMatches { get; init; } = MaximumMatches;
}
