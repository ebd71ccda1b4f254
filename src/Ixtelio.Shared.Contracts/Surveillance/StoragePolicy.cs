namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

/// <summary>The configured part of the media-store policy.</summary>
public sealed record StoragePolicyConfigured(
    [property: JsonPropertyName("root")] string Root,
    [property: JsonPropertyName("quotaBytes")] long? QuotaBytes,
    [property: JsonPropertyName("freeSpaceReserveBytes")] long FreeSpaceReserveBytes,
    [property: JsonPropertyName("readOnly")] bool ReadOnly,
    [property: JsonPropertyName("stagingMaxAgeHours")] int StagingMaxAgeHours,
    [property: JsonPropertyName("maxUploadBytes")] long MaxUploadBytes,
    [property: JsonPropertyName("maxFilesPerOwner")] int MaxFilesPerOwner,
    [property: JsonPropertyName("sessionMinutes")] int SessionMinutes,
    [property: JsonPropertyName("allowedExtensions")] IReadOnlyList<string> AllowedExtensions);

/// <summary>The volume part of the media-store policy, measured by the service.</summary>
public sealed record StoragePolicyMeasured(
    [property: JsonPropertyName("freeBytes")] long FreeBytes,
    [property: JsonPropertyName("measuredAtUtc")] DateTimeOffset MeasuredAtUtc);

/// <summary>
/// The service's media limits, configured plus measured volume free space. <c>isConfigured</c> tells
/// whether a media store is configured; <c>measurementNote</c> explains a missing measurement.
/// </summary>
public sealed record StoragePolicyResponse(
    [property: JsonPropertyName("isConfigured")] bool IsConfigured,
    [property: JsonPropertyName("configured")] StoragePolicyConfigured? Configured,
    [property: JsonPropertyName("measured")] StoragePolicyMeasured? Measured,
    [property: JsonPropertyName("measurementNote")] string? MeasurementNote);
