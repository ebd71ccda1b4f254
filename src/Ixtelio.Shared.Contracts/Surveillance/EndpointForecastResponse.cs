namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

/// <summary>Failure-pressure trend plus the recording-throughput load for the devices an <em>endpoint</em> in the Patrol's
/// legible specificity (ADR-0140; ADR-0046 §2 / ADR-0069 §3) names.</summary>
public sealed record EndpointForecastResponse(
    [property: JsonPropertyName("endpointId")] Guid EndpointId,
    [property: JsonPropertyName("sampleCount")] int SampleCount,
    [property: JsonPropertyName("dataFromUtc")] DateTimeOffset? DataFromUtc,
    [property: JsonPropertyName("dataToUtc")] DateTimeOffset? DataToUtc,
    [property: JsonPropertyName("dataQuality")] string DataQuality,
    [property: JsonPropertyName("failurePressure")] FailurePressureResponse FailurePressure,
    [property: JsonPropertyName("recordingThroughput")] RecordingThroughputResponse RecordingThroughput,
    [property: JsonPropertyName("projectedFailureEventsInHorizon")] double? ProjectedFailureEventsInHorizon,
    [property: JsonPropertyName("trendBand")] string TrendBand,
    [property: JsonPropertyName("confidence")] double Confidence);
