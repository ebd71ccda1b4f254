namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

/// <summary>
/// Aggregate operational snapshot: a state plus counts of locations, cameras,
/// online cameras, open incidents, open patrol runs, active analytics rules and
/// evidence items, and the time the snapshot was generated.
/// </summary>
public sealed record SurveillanceSummaryResponse(
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("locationCount")] int LocationCount,
    [property: JsonPropertyName("cameraCount")] int CameraCount,
    [property: JsonPropertyName("onlineCameraCount")] int OnlineCameraCount,
    [property: JsonPropertyName("openIncidentCount")] int OpenIncidentCount,
    [property: JsonPropertyName("openPatrolRunCount")] int OpenPatrolRunCount,
    [property: JsonPropertyName("activeAnalyticsRuleCount")] int ActiveAnalyticsRuleCount,
    [property: JsonPropertyName("evidenceItemCount")] int EvidenceItemCount,
    [property: JsonPropertyName("generatedAtUtc")] DateTimeOffset GeneratedAtUtc);
