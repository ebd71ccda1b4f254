/*
 * Describes one scheduled job as an immutable sealed record whose positional parameters become
 * init-only properties, each tied to a fixed camelCase JSON name through System.Text.Json
 * attributes. It nests separate views for the schedule, the last run and the dependencies, adds
 * lists and a string dictionary, and carries state and policy values as plain long numbers.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// The property-targeted attributes fix the wire names, so renaming a parameter changes only C#
/// code, but reordering parameters changes the constructor and Deconstruct order that positional
/// callers rely on. Generated equality compares the collection members with their own Equals, which
/// for ordinary lists and dictionaries is reference identity, so views with equal contents can
/// compare unequal. Members such as LastRun and MaxExecutions can be null.
/// </summary>
public sealed record SchedulerJobView(
    [property: JsonPropertyName("id")] Guid Id, [property: JsonPropertyName("key")] string Key,
    [property: JsonPropertyName("name")] string Name, [property: JsonPropertyName("description")] string Description,
    [property: JsonPropertyName("groupKey")] string GroupKey, [property: JsonPropertyName("handlerKey")] string HandlerKey,
    [property: JsonPropertyName("handlerName")] string HandlerName,
    [property: JsonPropertyName("schedule")] SchedulerScheduleView Schedule,
    [property: JsonPropertyName("state")] long State,
    [property: JsonPropertyName("approvalRequired")] bool ApprovalRequired,
    [property: JsonPropertyName("isApproved")] bool IsApproved,
    [property: JsonPropertyName("approvedAtUtc")] DateTimeOffset? ApprovedAtUtc,
    [property: JsonPropertyName("approvedByUserId")] Guid? ApprovedByUserId,
    [property: JsonPropertyName("approvalNote")] string? ApprovalNote,
    [property: JsonPropertyName("allowManualRun")] bool AllowManualRun, [property: JsonPropertyName("priority")] int Priority,
    [property: JsonPropertyName("timeoutSeconds")] int TimeoutSeconds, [property: JsonPropertyName("maxAttempts")] int MaxAttempts,
    [property: JsonPropertyName("maxParallelism")] int MaxParallelism,
    [property: JsonPropertyName("overlapPolicy")] long OverlapPolicy,
    [property: JsonPropertyName("misfirePolicy")] long MisfirePolicy, [property: JsonPropertyName("maxCatchUp")] int MaxCatchUp,
    [property: JsonPropertyName("maxExecutions")] int? MaxExecutions, [property: JsonPropertyName("executionCount")] int ExecutionCount,
    [property: JsonPropertyName("consecutiveFailures")] int ConsecutiveFailures,
    [property: JsonPropertyName("maxConsecutiveFailures")] int MaxConsecutiveFailures,
    [property: JsonPropertyName("minGapSeconds")] int MinGapSeconds,
    [property: JsonPropertyName("runRetentionDays")] int RunRetentionDays,
    [property: JsonPropertyName("nextDueAtUtc")] DateTimeOffset? NextDueAtUtc, [property: JsonPropertyName("lastRun")] SchedulerRunSummary? LastRun,
    [property: JsonPropertyName("dependencies")] IReadOnlyList<SchedulerDependencyView> Dependencies,
    [property: JsonPropertyName("nextRuns")] IReadOnlyList<DateTimeOffset> NextRuns,
    [property: JsonPropertyName("parameters")] IReadOnlyDictionary<string,string> Parameters,
    [property: JsonPropertyName("recipients")] IReadOnlyList<Guid> Recipients, [property: JsonPropertyName("version")] string Version);
