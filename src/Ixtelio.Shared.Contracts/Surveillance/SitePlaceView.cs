/*
 * Immutable record whose JSON names are fixed by the attributes, so renaming a C# property leaves
 * the wire format unchanged.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Parent and coordinates are nullable, while the two counts are plain integers with no range check
/// in this record.
/// </summary>
public sealed record SitePlaceView(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("parentId")] Guid? ParentId,
    [property: JsonPropertyName("kind")] string Kind,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("code")] string Code,
    [property: JsonPropertyName("latitude")] double? Latitude,
    [property: JsonPropertyName("longitude")] double? Longitude,
    [property: JsonPropertyName("isActive")] bool IsActive,
    [property: JsonPropertyName("cameraCount")] int CameraCount,
    [property: JsonPropertyName("recordingCount")] int RecordingCount);
