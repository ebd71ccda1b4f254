namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

/// <summary>One attempt of a scheduler job (a retry is a new attempt row).</summary>
public sealed record SchedulerAttemptView(
    [property: JsonPropertyName("attempt")] int Attempt,
    [property: JsonPropertyName("state")] long State,
    [property: JsonPropertyName("startedAtUtc")] DateTimeOffset StartedAtUtc,
    [property: JsonPropertyName("finishedAtUtc")] DateTimeOffset? FinishedAtUtc,
    [property: JsonPropertyName("durationMs")] int? DurationMs,
    [property: JsonPropertyName("outcomeCode")] string? OutcomeCode,
    [property: JsonPropertyName("errorCode")] string? ErrorCode,
    [property: JsonPropertyName("errorFingerprint")] string? ErrorFingerprint,
    [property: JsonPropertyName("workerId")] string? WorkerId);
