using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>Platform health snapshot.</summary>
public sealed record PlatformMonitorResult(
    [property: JsonPropertyName("locationCount")] int LocationCount,
    [property: JsonPropertyName("cameraCount")] int CameraCount,
    [property: JsonPropertyName("onlineCameraCount")] int OnlineCameraCount,
    [property: JsonPropertyName("maintenanceCameraCount")] int MaintenanceCameraCount,
    [property: JsonPropertyName("unhealthyCameraCount")] int UnhealthyCameraCount,
    [property: JsonPropertyName("openIncidentCount")] int OpenIncidentCount,
    [property: JsonPropertyName("openPatrolRunCount")] int OpenPatrolRunCount,
    [property: JsonPropertyName("activeAnalyticsRuleCount")] int ActiveAnalyticsRuleCount,
    [property: JsonPropertyName("evidenceItemCount")] int EvidenceItemCount,
    [property: JsonPropertyName("generatedAtUtc")] DateTimeOffset GeneratedAtUtc);

/// <summary>Response-playbook definition.</summary>
public sealed record PlaybookResponse(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("eventKind")] string EventKind,
    [property: JsonPropertyName("version")] int Version,
    [property: JsonPropertyName("isActive")] bool IsActive,
    [property: JsonPropertyName("steps")] IReadOnlyList<PlaybookStepResponse> Steps);

/// <summary>One ordered response instruction.</summary>
public sealed record PlaybookStepResponse(
    [property: JsonPropertyName("ordinal")] int Ordinal,
    [property: JsonPropertyName("stepKey")] string StepKey,
    [property: JsonPropertyName("instruction")] string Instruction);

/// <summary>Predictive-monitoring model status.</summary>
public sealed record PredictiveModelResponse(
    [property: JsonPropertyName("modelId")] string ModelId,
    [property: JsonPropertyName("modelVersion")] string ModelVersion,
    [property: JsonPropertyName("engine")] string Engine,
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("minimumSamples")] int MinimumSamples,
    [property: JsonPropertyName("evaluatedAtUtc")] DateTimeOffset EvaluatedAtUtc,
    [property: JsonPropertyName("recommendationsAreAdvisoryOnly")] bool RecommendationsAreAdvisoryOnly,
    [property: JsonPropertyName("monitoring")] PredictiveMonitoringResponse? Monitoring);
