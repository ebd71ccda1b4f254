using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>One entry of a muster session's snapshot.
/// <paramref name="State"/> is the person's accountability state and
/// <paramref name="Source"/> how it was recorded.</summary>
public sealed record MusterEntryResult(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("musterSessionId")] Guid MusterSessionId,
    [property: JsonPropertyName("cardholderId")] Guid? CardholderId,
    [property: JsonPropertyName("subjectUserId")] Guid? SubjectUserId,
    [property: JsonPropertyName("subjectName")] string SubjectName,
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("accountedAtUtc")] DateTimeOffset? AccountedAtUtc,
    [property: JsonPropertyName("lastReaderId")] Guid? LastReaderId,
    [property: JsonPropertyName("source")] string Source);
