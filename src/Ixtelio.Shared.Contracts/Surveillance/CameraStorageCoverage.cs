/*
 * Immutable per-camera storage summary whose positional properties serialize under fixed camelCase
 * JSON names through the System.Text.Json property-targeted attributes.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Scheduled and recorded durations are whole seconds held as long; Gaps is a read-only list of
/// StorageCoverageGap values.
/// </summary>
public sealed record CameraStorageCoverage(
    [property: JsonPropertyName("endpointId")] Guid EndpointId,
    [property: JsonPropertyName("endpointName")] string EndpointName,
    [property: JsonPropertyName("hasSchedule")] bool HasSchedule,
    [property: JsonPropertyName("scheduledSeconds")] long ScheduledSeconds,
    [property: JsonPropertyName("recordedSeconds")] long RecordedSeconds,
    [property: JsonPropertyName("failedSessions")] int FailedSessions,
    [property: JsonPropertyName("gaps")] IReadOnlyList<StorageCoverageGap> Gaps);
