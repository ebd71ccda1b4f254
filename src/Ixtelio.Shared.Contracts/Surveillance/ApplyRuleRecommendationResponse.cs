/*
 * Immutable JSON response that names the proposal and rule, gives the applied time as a
 * DateTimeOffset, and carries sensitivity and cooldown as integers.
 */
using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record ApplyRuleRecommendationResponse(
    [property: JsonPropertyName("proposalId")] Guid ProposalId,
    [property: JsonPropertyName("analyticsRuleId")] Guid AnalyticsRuleId,
    [property: JsonPropertyName("appliedAtUtc")] DateTimeOffset AppliedAtUtc,
    [property: JsonPropertyName("sensitivity")] int Sensitivity,
    [property: JsonPropertyName("cooldownSeconds")] int CooldownSeconds);
