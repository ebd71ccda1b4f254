using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>One period/amount price entry.</summary>
public sealed record PriceEntry(
    [property: JsonPropertyName("period")] string? Period,
    [property: JsonPropertyName("amount")] double? Amount);

/// <summary>Summary of the predictive monitoring analysis across endpoints.</summary>
public sealed record PredictiveMonitoringResponse(
    [property: JsonPropertyName("endpointsAnalyzed")] int EndpointsAnalyzed,
    [property: JsonPropertyName("sufficientDataEndpoints")] int SufficientDataEndpoints,
    [property: JsonPropertyName("lowConfidenceEndpoints")] int LowConfidenceEndpoints,
    [property: JsonPropertyName("averageConfidence")] double AverageConfidence);

/// <summary>The per-endpoint presence policy.</summary>
public sealed record PresencePolicyResponse(
    [property: JsonPropertyName("enabled")] bool Enabled,
    [property: JsonPropertyName("mode")] string Mode,
    [property: JsonPropertyName("privacyWhenHome")] bool PrivacyWhenHome,
    [property: JsonPropertyName("latitude")] double? Latitude,
    [property: JsonPropertyName("longitude")] double? Longitude,
    [property: JsonPropertyName("radiusMeters")] int RadiusMeters);

/// <summary>An endpoint's presence state as the backend returns it.</summary>
public sealed record PresenceResponse(
    [property: JsonPropertyName("endpointId")] Guid EndpointId,
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("source")] string Source,
    [property: JsonPropertyName("reportedByUserId")] Guid? ReportedByUserId,
    [property: JsonPropertyName("reportedAtUtc")] DateTimeOffset? ReportedAtUtc,
    [property: JsonPropertyName("distanceMeters")] double? DistanceMeters,
    [property: JsonPropertyName("accuracyMeters")] double? AccuracyMeters,
    [property: JsonPropertyName("transitionVersion")] long TransitionVersion,
    [property: JsonPropertyName("lastCommandId")] Guid? LastCommandId,
    [property: JsonPropertyName("policy")] PresencePolicyResponse Policy);

/// <summary>What an explicit presence report comes back as: the resulting state plus
/// whether a command was queued or refused.</summary>
public sealed record PresenceReportResponse(
    [property: JsonPropertyName("state")] PresenceResponse State,
    [property: JsonPropertyName("applied")] bool Applied,
    [property: JsonPropertyName("commandQueued")] bool CommandQueued,
    [property: JsonPropertyName("commandId")] Guid? CommandId,
    [property: JsonPropertyName("commandRefusal")] string? CommandRefusal);
