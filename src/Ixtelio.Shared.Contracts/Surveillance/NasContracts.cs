/*
 * Defines two JSON data contracts for network storage sources: a read view that pairs a source's
 * settings with its scan status, and a draft that holds only the settings a caller supplies. The
 * `property:` target puts each `JsonPropertyName` on the record's generated property. Because of
 * that, the camelCase wire names stay fixed whatever naming policy the serializer uses.
 */
using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Besides the settings, it carries nullable last and next scan times, the last scan's state and
/// error text, and its seen, indexed and missing counts. It also holds separate failure, indexed
/// and missing counts.
/// </summary>
public sealed record NasSourceView(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("cameraName")] string CameraName,
    [property: JsonPropertyName("kind")] string Kind,
    [property: JsonPropertyName("host")] string Host,
    [property: JsonPropertyName("share")] string Share,
    [property: JsonPropertyName("basePath")] string BasePath,
    [property: JsonPropertyName("domain")] string Domain,
    [property: JsonPropertyName("smbVersion")] string SmbVersion,
    [property: JsonPropertyName("folderPattern")] string FolderPattern,
    [property: JsonPropertyName("enabled")] bool Enabled,
    [property: JsonPropertyName("scanIntervalSeconds")] int ScanIntervalSeconds,
    [property: JsonPropertyName("lastScanAtUtc")] DateTimeOffset? LastScanAtUtc,
    [property: JsonPropertyName("lastScanState")] string LastScanState,
    [property: JsonPropertyName("lastScanError")] string LastScanError,
    [property: JsonPropertyName("lastScanSeen")] int LastScanSeen,
    [property: JsonPropertyName("lastScanIndexed")] int LastScanIndexed,
    [property: JsonPropertyName("lastScanMissing")] int LastScanMissing,
    [property: JsonPropertyName("nextScanAtUtc")] DateTimeOffset? NextScanAtUtc,
    [property: JsonPropertyName("failureCount")] int FailureCount,
    [property: JsonPropertyName("indexedCount")] int IndexedCount,
    [property: JsonPropertyName("missingCount")] int MissingCount);

/// <summary>
/// Has the view's settings without Id or any scan state. Its parameter order differs from the
/// view's, with Kind before CameraName and FolderPattern last, so positional construction must
/// follow this order.
/// </summary>
public sealed record NasSourceDraft(
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("kind")] string Kind,
    [property: JsonPropertyName("cameraName")] string CameraName,
    [property: JsonPropertyName("host")] string Host,
    [property: JsonPropertyName("share")] string Share,
    [property: JsonPropertyName("basePath")] string BasePath,
    [property: JsonPropertyName("domain")] string Domain,
    [property: JsonPropertyName("smbVersion")] string SmbVersion,
    [property: JsonPropertyName("enabled")] bool Enabled,
    [property: JsonPropertyName("scanIntervalSeconds")] int ScanIntervalSeconds,
    [property: JsonPropertyName("folderPattern")] string FolderPattern);
