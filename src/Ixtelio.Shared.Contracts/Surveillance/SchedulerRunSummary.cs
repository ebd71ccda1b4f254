using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Scheduler-run summary. State carried as long (int64).
/// </summary>
public sealed record SchedulerRunSummary(
    [property: JsonPropertyName("state")] long State,
    [property: JsonPropertyName("scheduledForUtc")] DateTimeOffset ScheduledForUtc,
    [property: JsonPropertyName("startedAtUtc")] DateTimeOffset? StartedAtUtc,
    [property: JsonPropertyName("finishedAtUtc")] DateTimeOffset? FinishedAtUtc,
    [property: JsonPropertyName("outcomeCode")] string? OutcomeCode,
    [property: JsonPropertyName("errorCode")] string? ErrorCode);
