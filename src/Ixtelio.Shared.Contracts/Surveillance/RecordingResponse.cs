/*
 * Immutable JSON shape for one camera recording; the attributes pin each wire name, so renaming a
 * C# property leaves the JSON unchanged.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// The start and end timestamps are nullable, so unset times stay null, and the last four
/// parameters default to null so callers may omit them.
/// </summary>
public sealed record RecordingResponse(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("endpointId")] Guid EndpointId,
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("startedAtUtc")] DateTimeOffset? StartedAtUtc,
    [property: JsonPropertyName("endedAtUtc")] DateTimeOffset? EndedAtUtc,
    [property: JsonPropertyName("mediaBytes")] long MediaBytes,
    [property: JsonPropertyName("failureReason")] string? FailureReason = null,
    [property: JsonPropertyName("recorderNodeId")] Guid? RecorderNodeId = null,
    [property: JsonPropertyName("retainUntilUtc")] DateTimeOffset? RetainUntilUtc = null,
    [property: JsonPropertyName("mediaReleasedAtUtc")] DateTimeOffset? MediaReleasedAtUtc = null);
