#pragma warning disable CS1591

using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>A job sent to the scheduler, identified by <see cref="JobKey"/>.</summary>
public sealed record SchedulerJobWrite(
    [property: JsonPropertyName("handlerKey")] string HandlerKey,
    [property: JsonPropertyName("schedule")] SchedulerScheduleDefinition Schedule,
    [property: JsonPropertyName("jobKey")] string JobKey,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("description")] string? Description,
    [property: JsonPropertyName("groupKey")] string? GroupKey,
    [property: JsonPropertyName("parameters")] IReadOnlyDictionary<string, string>? Parameters,
    [property: JsonPropertyName("timeoutSeconds")] int? TimeoutSeconds,
    [property: JsonPropertyName("maxAttempts")] int? MaxAttempts,
    [property: JsonPropertyName("priority")] int? Priority,
    [property: JsonPropertyName("overlapPolicy")] long? OverlapPolicy,
    [property: JsonPropertyName("maxParallelism")] int? MaxParallelism,
    [property: JsonPropertyName("misfirePolicy")] long? MisfirePolicy,
    [property: JsonPropertyName("maxCatchUp")] int? MaxCatchUp,
    [property: JsonPropertyName("maxExecutions")] int? MaxExecutions,
    [property: JsonPropertyName("maxConsecutiveFailures")] int? MaxConsecutiveFailures,
    [property: JsonPropertyName("minGapSeconds")] int? MinGapSeconds,
    [property: JsonPropertyName("runRetentionDays")] int? RunRetentionDays,
    [property: JsonPropertyName("approvalRequired")] bool? ApprovalRequired,
    [property: JsonPropertyName("allowManualRun")] bool? AllowManualRun,
    [property: JsonPropertyName("dependencyJobIds")] IReadOnlyList<Guid>? DependencyJobIds,
    [property: JsonPropertyName("recipients")] IReadOnlyList<Guid>? Recipients,
    [property: JsonPropertyName("version")] string? Version);
