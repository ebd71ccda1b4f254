/*
 * Throughput summary in which the per-hour byte rate may be null but the session count never is.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record RecordingThroughputResponse(
    [property: JsonPropertyName("bytesPerRecordedHour")] double? BytesPerRecordedHour,
    [property: JsonPropertyName("recordingSessionCount")] int RecordingSessionCount);
