/*
 * Describes a scheduler handler for JSON clients: its key, name, description and group, its
 * parameter list, its default schedule, timeout and attempt limit, and flags for manual runs, dry
 * runs and approval.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Each positional parameter becomes a property whose JSON name is fixed by its attribute, so
/// renaming the C# parameter leaves the wire name unchanged.
/// </summary>
public sealed record SchedulerHandlerView(
    [property: JsonPropertyName("key")] string Key,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("description")] string Description,
    [property: JsonPropertyName("groupKey")] string GroupKey,
    [property: JsonPropertyName("parameters")] IReadOnlyList<SchedulerParameterView> Parameters,
    [property: JsonPropertyName("defaultSchedule")] SchedulerScheduleTemplate DefaultSchedule,
    [property: JsonPropertyName("defaultTimeoutSeconds")] int DefaultTimeoutSeconds,
    [property: JsonPropertyName("defaultMaxAttempts")] int DefaultMaxAttempts,
    [property: JsonPropertyName("allowsManualRun")] bool AllowsManualRun,
    [property: JsonPropertyName("supportsDryRun")] bool SupportsDryRun,
    [property: JsonPropertyName("requiresApproval")] bool RequiresApproval);
