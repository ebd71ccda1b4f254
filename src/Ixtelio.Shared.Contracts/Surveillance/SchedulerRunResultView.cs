using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Result of a scheduler run.
/// </summary>
public sealed record SchedulerRunResultView(
    [property: JsonPropertyName("runId")] Guid RunId,
    [property: JsonPropertyName("state")] long State,
    [property: JsonPropertyName("dryRun")] bool DryRun,
    [property: JsonPropertyName("idempotencyKey")] string IdempotencyKey,
    [property: JsonPropertyName("location")] string Location);
