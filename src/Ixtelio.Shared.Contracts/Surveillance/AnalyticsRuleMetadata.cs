/*
 * Describes analytics rules for JSON clients: named metric values, and rule kinds flagged by
 * whether they need a region.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record AnalyticsMetric(
    [property: JsonPropertyName("key")] string Key,
    [property: JsonPropertyName("description")] string Description,
    [property: JsonPropertyName("value")] double Value);

public sealed record AnalyticsRuleKindOption(
    [property: JsonPropertyName("key")] string Key,
    [property: JsonPropertyName("requiresRegion")] bool RequiresRegion);

/// <summary>
/// Wraps the kind list in an object under "kinds" instead of sending a bare array.
/// </summary>
public sealed record AnalyticsRuleKindsResponse(
    [property: JsonPropertyName("kinds")] IReadOnlyList<AnalyticsRuleKindOption> Kinds);
