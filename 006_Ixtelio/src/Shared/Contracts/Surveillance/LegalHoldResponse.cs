using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// One legal hold on a subject; ReleasedAtUtc stays null while the hold is in force.
/// </summary>
public sealed record LegalHoldResponse(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("subjectKind")] string SubjectKind,
    [property: JsonPropertyName("subjectId")] Guid SubjectId,
    [property: JsonPropertyName("reason")] string Reason,
    [property: JsonPropertyName("placedAtUtc")] DateTimeOffset PlacedAtUtc,
    [property: JsonPropertyName("releasedAtUtc")] DateTimeOffset? ReleasedAtUtc);
