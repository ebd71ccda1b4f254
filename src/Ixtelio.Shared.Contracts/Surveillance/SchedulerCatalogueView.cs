namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

/// <summary>
///     The scheduler's vocabularies, limits, time zones and handlers.
/// </summary>
public sealed record SchedulerCatalogueView(
    [property: JsonPropertyName("jobStates")] IReadOnlyList<string> JobStates,
    [property: JsonPropertyName("runStates")] IReadOnlyList<string> RunStates,
    [property: JsonPropertyName("triggers")] IReadOnlyList<string> Triggers,
    [property: JsonPropertyName("scheduleKinds")] IReadOnlyList<string> ScheduleKinds,
    [property: JsonPropertyName("misfirePolicies")] IReadOnlyList<string> MisfirePolicies,
    [property: JsonPropertyName("overlapPolicies")] IReadOnlyList<string> OverlapPolicies,
    [property: JsonPropertyName("skipReasons")] IReadOnlyList<string> SkipReasons,
    [property: JsonPropertyName("waitReasons")] IReadOnlyList<string> WaitReasons,
    [property: JsonPropertyName("limits")] IReadOnlyDictionary<string, int> Limits,
    [property: JsonPropertyName("timeZones")] IReadOnlyList<string> TimeZones,
    [property: JsonPropertyName("handlers")] IReadOnlyList<SchedulerHandlerView> Handlers);
