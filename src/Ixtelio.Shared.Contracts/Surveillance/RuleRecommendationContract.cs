/*
 * Defines immutable JSON response shapes for rule recommendations: model metadata, per-proposal
 * evidence, the proposals themselves, and run totals. Each positional parameter becomes a property
 * whose JSON key is pinned by JsonPropertyName, so renaming a C# property leaves the wire format
 * unchanged. RuleRecommendationResponse nests the evidence record.
 */
using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record RuleRecommendationModelResponse(
    [property: JsonPropertyName("modelId")] string ModelId,
    [property: JsonPropertyName("modelVersion")] string ModelVersion,
    [property: JsonPropertyName("engine")] string Engine,
    [property: JsonPropertyName("recommendationsAreAdvisoryOnly")] bool RecommendationsAreAdvisoryOnly,
    [property: JsonPropertyName("minimumEvidence")] int MinimumEvidence);

/// <summary>
/// MedianGapSeconds is nullable, so it can be sent as JSON null rather than a number.
/// </summary>
public sealed record RuleRecommendationEvidenceResponse(
    [property: JsonPropertyName("detectionCount")] int DetectionCount,
    [property: JsonPropertyName("lowConfidenceShare")] double LowConfidenceShare,
    [property: JsonPropertyName("openShare")] double OpenShare,
    [property: JsonPropertyName("medianGapSeconds")] double? MedianGapSeconds);

/// <summary>
/// Current sensitivity and cooldown are always present, but their proposed counterparts are
/// nullable, so a proposal may leave either setting without a new value. Kind, Priority and Status
/// are plain strings with no enum checking.
/// </summary>
public sealed record RuleRecommendationResponse(
    [property: JsonPropertyName("proposalId")] Guid ProposalId,
    [property: JsonPropertyName("analyticsRuleId")] Guid AnalyticsRuleId,
    [property: JsonPropertyName("endpointId")] Guid EndpointId,
    [property: JsonPropertyName("kind")] string Kind,
    [property: JsonPropertyName("priority")] string Priority,
    [property: JsonPropertyName("reason")] string Reason,
    [property: JsonPropertyName("currentSensitivity")] int CurrentSensitivity,
    [property: JsonPropertyName("proposedSensitivity")] int? ProposedSensitivity,
    [property: JsonPropertyName("currentCooldownSeconds")] int CurrentCooldownSeconds,
    [property: JsonPropertyName("proposedCooldownSeconds")] int? ProposedCooldownSeconds,
    [property: JsonPropertyName("evidence")] RuleRecommendationEvidenceResponse Evidence,
    [property: JsonPropertyName("status")] string Status,
    [property: JsonPropertyName("requiresHumanApproval")] bool RequiresHumanApproval);

/// <summary>
/// Three integer counts.
/// </summary>
public sealed record RuleRecommendationTelemetryResponse(
    [property: JsonPropertyName("rulesAnalyzed")] int RulesAnalyzed,
    [property: JsonPropertyName("detectionsAnalyzed")] int DetectionsAnalyzed,
    [property: JsonPropertyName("reviewedDetections")] int ReviewedDetections);
