/*
 * Rule review result bundling generation time, model description, telemetry and a read-only list
 * of recommendations, with JSON names fixed by attributes rather than the serializer's naming
 * policy.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record RunRuleReviewResponse(
    [property: JsonPropertyName("generatedAtUtc")] DateTimeOffset GeneratedAtUtc,
    [property: JsonPropertyName("model")] RuleRecommendationModelResponse Model,
    [property: JsonPropertyName("telemetry")] RuleRecommendationTelemetryResponse Telemetry,
    [property: JsonPropertyName("recommendations")] IReadOnlyList<RuleRecommendationResponse> Recommendations);
