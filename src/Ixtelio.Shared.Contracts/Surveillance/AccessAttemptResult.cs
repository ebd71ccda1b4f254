using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Výsledek vyhodnocení pokusu o průchod.
/// </summary>
public sealed record AccessAttemptResult(
    [property: JsonPropertyName("accessEventId")] Guid AccessEventId,
    [property: JsonPropertyName("accessPointId")] Guid AccessPointId,
    [property: JsonPropertyName("readerId")] Guid ReaderId,
    [property: JsonPropertyName("cardholderId")] Guid CardholderId,
    [property: JsonPropertyName("decision")] string Decision,
    [property: JsonPropertyName("antiPassbackViolation")] bool AntiPassbackViolation,
    [property: JsonPropertyName("passbackMode")] string PassbackMode,
    [property: JsonPropertyName("presenceState")] string PresenceState,
    [property: JsonPropertyName("occurredAtUtc")] DateTimeOffset OccurredAtUtc
);
