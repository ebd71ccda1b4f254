/*
 * Rule review request whose endpoint, rule, lookback and recommendation cap are all nullable, so
 * omitted JSON properties arrive as null.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record RunRuleReviewRequest(
    [property: JsonPropertyName("endpointId")] Guid? EndpointId,
    [property: JsonPropertyName("ruleId")] Guid? RuleId,
    [property: JsonPropertyName("lookbackHours")] int? LookbackHours,
    [property: JsonPropertyName("maximumRecommendations")] int? MaximumRecommendations);
