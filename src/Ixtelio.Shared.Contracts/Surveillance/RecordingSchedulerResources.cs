namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

/// <summary>Manual session start for one endpoint.</summary>
public sealed record StartRecordingRequest(
    [property: JsonPropertyName("endpointId")] Guid EndpointId);

/// <summary>Stops a recording session, reporting the media size written.</summary>
public sealed record StopRecordingRequest(
    [property: JsonPropertyName("mediaBytes")] long MediaBytes);

/// <summary>One interval with no recorded coverage.</summary>
public sealed record StorageCoverageGap(
    [property: JsonPropertyName("startsAtUtc")] DateTimeOffset StartsAtUtc,
    [property: JsonPropertyName("endsAtUtc")] DateTimeOffset EndsAtUtc);

/// <summary>Recorded coverage per camera over the requested window.</summary>
public sealed record StorageCoverageResult(
    [property: JsonPropertyName("fromUtc")] DateTimeOffset FromUtc,
    [property: JsonPropertyName("toUtc")] DateTimeOffset ToUtc,
    [property: JsonPropertyName("cameras")] IReadOnlyList<CameraStorageCoverage> Cameras);
