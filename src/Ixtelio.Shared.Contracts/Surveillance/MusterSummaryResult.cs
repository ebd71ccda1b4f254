/*
 * Immutable JSON contract summarising a muster, with each positional property bound to a fixed
 * camelCase JSON name.
 */
using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// IncidentId and EndedAtUtc are nullable and may serialise as null. The four counts are
/// independent ints that the record never checks against each other or for sign.
/// </summary>
public sealed record MusterSummaryResult(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("locationNodeId")] Guid LocationNodeId,
    [property: JsonPropertyName("incidentId")] Guid? IncidentId,
    [property: JsonPropertyName("status")] string Status,
    [property: JsonPropertyName("startedAtUtc")] DateTimeOffset StartedAtUtc,
    [property: JsonPropertyName("endedAtUtc")] DateTimeOffset? EndedAtUtc,
    [property: JsonPropertyName("expectedCount")] int ExpectedCount,
    [property: JsonPropertyName("accountedCount")] int AccountedCount,
    [property: JsonPropertyName("unaccountedCount")] int UnaccountedCount,
    [property: JsonPropertyName("exemptCount")] int ExemptCount);
