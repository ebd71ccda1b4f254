/*
 * Positional records that define JSON payloads for detection search results, delivered media,
 * release denial and detection types. Each member carries an explicit camelCase JSON name, so
 * renaming a C# property leaves the wire format unchanged. The property: target puts each
 * attribute on the generated property, where System.Text.Json reads it, and not on the constructor
 * parameter.
 */
using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// LengthBytes is a long, so media larger than 2 GB can be described; Sha256 is kept as a string.
/// </summary>
public sealed record DeliveredMedia(
    [property:JsonPropertyName("recordingId")] Guid RecordingId,
    [property:JsonPropertyName("attachmentId")] Guid AttachmentId,
    [property:JsonPropertyName("contentType")] string ContentType,
    [property:JsonPropertyName("lengthBytes")] long LengthBytes,
    [property:JsonPropertyName("sha256")] string Sha256);

public sealed record DenyReleaseRequestRequest([property:JsonPropertyName("denialReason")] string DenialReason);

/// <summary>
/// Nullable members here (rule, description, provider and model fields) may be null, so consumers
/// must handle their absence.
/// </summary>
public sealed record DetectionSearchItem(
    [property:JsonPropertyName("id")] Guid Id,
    [property:JsonPropertyName("endpointId")] Guid EndpointId,
    [property:JsonPropertyName("endpointName")] string EndpointName,
    [property:JsonPropertyName("detectionType")] string DetectionType,
    [property:JsonPropertyName("severity")] string Severity,
    [property:JsonPropertyName("confidence")] double Confidence,
    [property:JsonPropertyName("occurredAtUtc")] DateTimeOffset OccurredAtUtc,
    [property:JsonPropertyName("trackId")] int TrackId,
    [property:JsonPropertyName("analyticsRuleId")] Guid? AnalyticsRuleId,
    [property:JsonPropertyName("requiresHumanReview")] bool RequiresHumanReview,
    [property:JsonPropertyName("description")] string? Description,
    [property:JsonPropertyName("eventId")] Guid EventId,
    [property:JsonPropertyName("eventState")] string EventState,
    [property:JsonPropertyName("providerKey")] string? ProviderKey,
    [property:JsonPropertyName("modelKey")] string? ModelKey,
    [property:JsonPropertyName("modelVersion")] string? ModelVersion);

/// <summary>
/// Both paging values are nullable, so a request may leave out skip, take or both.
/// </summary>
public sealed record DetectionSearchPageRequest([property:JsonPropertyName("skip")] int? Skip, [property:JsonPropertyName("take")] int? Take);

public sealed record DetectionTypeResponse([property:JsonPropertyName("key")] string Key, [property:JsonPropertyName("category")] string Category);
