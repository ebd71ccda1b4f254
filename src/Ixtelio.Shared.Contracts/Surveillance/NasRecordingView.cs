/*
 * Immutable JSON contract records describing one surveillance recording and one scan summary, with
 * wire names fixed by attributes instead of the serializer's naming policy.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// The property target puts each attribute on the generated property, where System.Text.Json reads
/// it. Nullable members such as DurationSeconds or Codec serialize as null when unset, while the
/// state fields are plain strings passed through as given.
/// </summary>
public sealed record NasRecordingView(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("sourceId")] Guid SourceId,
    [property: JsonPropertyName("cameraName")] string CameraName,
    [property: JsonPropertyName("fileName")] string FileName,
    [property: JsonPropertyName("relativePath")] string RelativePath,
    [property: JsonPropertyName("sizeBytes")] long SizeBytes,
    [property: JsonPropertyName("modifiedAtUtc")] DateTimeOffset ModifiedAtUtc,
    [property: JsonPropertyName("recordedAtUtc")] DateTimeOffset RecordedAtUtc,
    [property: JsonPropertyName("startTimeSource")] string StartTimeSource,
    [property: JsonPropertyName("durationSeconds")] double? DurationSeconds,
    [property: JsonPropertyName("codec")] string? Codec,
    [property: JsonPropertyName("container")] string? Container,
    [property: JsonPropertyName("width")] int? Width,
    [property: JsonPropertyName("height")] int? Height,
    [property: JsonPropertyName("probeState")] string ProbeState,
    [property: JsonPropertyName("thumbnailState")] string ThumbnailState,
    [property: JsonPropertyName("transcodeState")] string TranscodeState,
    [property: JsonPropertyName("playback")] string Playback,
    [property: JsonPropertyName("failure")] string? Failure,
    [property: JsonPropertyName("missingAtUtc")] DateTimeOffset? MissingAtUtc,
    [property: JsonPropertyName("lastSeenAtUtc")] DateTimeOffset? LastSeenAtUtc);

/// <summary>
/// Seen, Indexed and Missing are separate counts for one source, and the record enforces no
/// relation among them or with Truncated.
/// </summary>
public sealed record NasScanReport(
    [property: JsonPropertyName("sourceId")] Guid SourceId,
    [property: JsonPropertyName("seen")] int Seen,
    [property: JsonPropertyName("indexed")] int Indexed,
    [property: JsonPropertyName("missing")] int Missing,
    [property: JsonPropertyName("truncated")] bool Truncated,
    [property: JsonPropertyName("message")] string Message);
