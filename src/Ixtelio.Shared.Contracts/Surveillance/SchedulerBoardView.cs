namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

/// <summary>The whole active-board projection, coherent at one read.</summary>
public sealed record SchedulerBoardView(
    [property: JsonPropertyName("counts")] SchedulerCounts Counts,
    [property: JsonPropertyName("findings")] IReadOnlyList<string> Findings,
    [property: JsonPropertyName("jobs")] PageResponseOfSchedulerJobView Jobs,
    [property: JsonPropertyName("recentRuns")] IReadOnlyList<SchedulerRunView> RecentRuns);
