/*
 * Holds a read-only snapshot of scheduler state as one immutable record, with each value's JSON
 * name fixed by an attribute so serialized output keeps these exact camelCase keys.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;
/// <summary>
/// The property: target puts each JsonPropertyName on the generated property, where
/// System.Text.Json reads it; nullable members serialize as null when unset, and the two lists are
/// declared non-nullable.
/// </summary>
public sealed record SchedulerHealthView(
    [property: JsonPropertyName("enabled")] bool Enabled,
    [property: JsonPropertyName("leader")] bool Leader,
    [property: JsonPropertyName("leaseOwner")] string? LeaseOwner,
    [property: JsonPropertyName("leaseExpiresAtUtc")] DateTimeOffset? LeaseExpiresAtUtc,
    [property: JsonPropertyName("lastTickAtUtc")] DateTimeOffset? LastTickAtUtc,
    [property: JsonPropertyName("tickAgeSeconds")] int? TickAgeSeconds,
    [property: JsonPropertyName("dueBacklog")] int DueBacklog,
    [property: JsonPropertyName("oldestDueAtUtc")] DateTimeOffset? OldestDueAtUtc,
    [property: JsonPropertyName("runningCount")] int RunningCount,
    [property: JsonPropertyName("retryingCount")] int RetryingCount,
    [property: JsonPropertyName("missingHandlers")] IReadOnlyList<string> MissingHandlers,
    [property: JsonPropertyName("findings")] IReadOnlyList<string> Findings,
    [property: JsonPropertyName("lastRetentionAtUtc")] DateTimeOffset? LastRetentionAtUtc,
    [property: JsonPropertyName("databaseReachable")] bool DatabaseReachable);
