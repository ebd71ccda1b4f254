/*
 * Defines an immutable, serializable snapshot of one run of a job, carrying its timing, attempt
 * counters, outcome and error fields, processing counts and the list of its individual attempts.
 * Each constructor parameter becomes a read-only property whose JSON name is fixed by its
 * attribute, so renaming a C# member leaves the wire format unchanged.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Record equality compares Attempts by list reference, not by content, so two views holding equal
/// attempts in different list instances are unequal. Under default serializer options, unset
/// nullable members such as DurationMs and RetryOfRunId are written as JSON null.
/// </summary>
public sealed record SchedulerRunView(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("jobId")] Guid JobId,
    [property: JsonPropertyName("jobKey")] string JobKey,
    [property: JsonPropertyName("jobName")] string JobName,
    [property: JsonPropertyName("handlerKey")] string HandlerKey,
    [property: JsonPropertyName("trigger")] long Trigger,
    [property: JsonPropertyName("state")] long State,
    [property: JsonPropertyName("skipReason")] long? SkipReason,
    [property: JsonPropertyName("waitReason")] long? WaitReason,
    [property: JsonPropertyName("scheduledForUtc")] DateTimeOffset ScheduledForUtc,
    [property: JsonPropertyName("nextAttemptAtUtc")] DateTimeOffset? NextAttemptAtUtc,
    [property: JsonPropertyName("startedAtUtc")] DateTimeOffset? StartedAtUtc,
    [property: JsonPropertyName("finishedAtUtc")] DateTimeOffset? FinishedAtUtc,
    [property: JsonPropertyName("durationMs")] int? DurationMs,
    [property: JsonPropertyName("attempt")] int Attempt,
    [property: JsonPropertyName("maxAttempts")] int MaxAttempts,
    [property: JsonPropertyName("manual")] bool Manual,
    [property: JsonPropertyName("dryRun")] bool DryRun,
    [property: JsonPropertyName("outcomeCode")] string OutcomeCode,
    [property: JsonPropertyName("outcome")] string Outcome,
    [property: JsonPropertyName("errorCode")] string ErrorCode,
    [property: JsonPropertyName("errorFingerprint")] string ErrorFingerprint,
    [property: JsonPropertyName("processedCount")] int ProcessedCount,
    [property: JsonPropertyName("failedCount")] int FailedCount,
    [property: JsonPropertyName("missedCount")] int MissedCount,
    [property: JsonPropertyName("correlationId")] string CorrelationId,
    [property: JsonPropertyName("workerId")] string WorkerId,
    [property: JsonPropertyName("retryOfRunId")] Guid? RetryOfRunId,
    [property: JsonPropertyName("attempts")] IReadOnlyList<SchedulerAttemptView> Attempts);
