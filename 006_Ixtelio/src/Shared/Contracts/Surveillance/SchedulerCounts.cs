using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Job and run counts on the active board, taken at the same read as the rest of the board.
/// </summary>
public sealed record SchedulerCounts(
    [property: JsonPropertyName("jobs")] int Jobs,
    [property: JsonPropertyName("enabled")] int Enabled,
    [property: JsonPropertyName("running")] int Running,
    [property: JsonPropertyName("failed")] int Failed);
