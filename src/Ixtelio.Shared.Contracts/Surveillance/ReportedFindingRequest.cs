/*
 * Immutable record for one reported detection; the property-targeted attributes give each
 * generated property a camelCase JSON name.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Only DetectionType and Confidence are required values; the track, rule, review flag and
/// description are nullable, so they can be null.
/// </summary>
public sealed record ReportedFindingRequest(
    [property: JsonPropertyName("detectionType")] string DetectionType,
    [property: JsonPropertyName("confidence")] double Confidence,
    [property: JsonPropertyName("trackId")] int? TrackId,
    [property: JsonPropertyName("analyticsRuleId")] Guid? AnalyticsRuleId,
    [property: JsonPropertyName("requiresHumanReview")] bool? RequiresHumanReview,
    [property: JsonPropertyName("description")] string? Description);
