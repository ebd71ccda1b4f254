/*
 * Request record pairing a patrol route with a guard user and a required scheduled time,
 * serialized under fixed JSON names.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record StartPatrolRunRequest(
    [property: JsonPropertyName("patrolRouteId")] Guid PatrolRouteId,
    [property: JsonPropertyName("guardUserId")] Guid GuardUserId,
    [property: JsonPropertyName("scheduledAtUtc")] DateTimeOffset ScheduledAtUtc);
