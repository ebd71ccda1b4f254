/*
 * Carries a scheduler job's id, key, name, and its window and timeout lengths in seconds,
 * serialized to JSON under fixed camelCase names.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record SchedulerDependencyView(
    [property: JsonPropertyName("jobId")] Guid JobId,
    [property: JsonPropertyName("jobKey")] string JobKey,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("windowSeconds")] int WindowSeconds,
    [property: JsonPropertyName("timeoutSeconds")] int TimeoutSeconds);
