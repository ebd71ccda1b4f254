/*
 * Describes one patrol run: its route, guard, status, scheduled, start and completion times, and
 * counts of completed and missed checkpoints, all under explicit camelCase JSON keys.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Status is a plain string, not an enum; StartedAtUtc and CompletedAtUtc are nullable and may be
/// absent, while ScheduledAtUtc always holds a value.
/// </summary>
public sealed record PatrolRunResponse(
    [property: JsonPropertyName("id")]
    Guid Id,

    [property: JsonPropertyName("routeId")]
    Guid RouteId,

    [property: JsonPropertyName("routeName")]
    string RouteName,

    [property: JsonPropertyName("guardUserId")]
    Guid GuardUserId,

    [property: JsonPropertyName("guardEmail")]
    string GuardEmail,

    [property: JsonPropertyName("status")]
    string Status,

    [property: JsonPropertyName("scheduledAtUtc")]
    DateTimeOffset ScheduledAtUtc,

    [property: JsonPropertyName("startedAtUtc")]
    DateTimeOffset? StartedAtUtc,

    [property: JsonPropertyName("completedAtUtc")]
    DateTimeOffset? CompletedAtUtc,

    [property: JsonPropertyName("completedCheckpointCount")]
    int CompletedCheckpointCount,

    [property: JsonPropertyName("missedCheckpointCount")]
    int MissedCheckpointCount);
