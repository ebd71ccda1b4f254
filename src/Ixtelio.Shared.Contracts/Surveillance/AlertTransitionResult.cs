using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>One alert-lifecycle transition row.</summary>
/// <param name="Id">The transition id.</param>
/// <param name="AlertId">The alert id.</param>
/// <param name="FromState">The previous lifecycle state.</param>
/// <param name="ToState">The new lifecycle state.</param>
/// <param name="ActorUserId">The identity that performed the transition.</param>
/// <param name="AssigneeUserId">The assignee.</param>
/// <param name="Note">The transition remark.</param>
/// <param name="OccurredAtUtc">When it happened, UTC.</param>
public sealed record AlertTransitionResult(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("alertId")] Guid AlertId,
    [property: JsonPropertyName("fromState")] string FromState,
    [property: JsonPropertyName("toState")] string ToState,
    [property: JsonPropertyName("actorUserId")] Guid ActorUserId,
    [property: JsonPropertyName("assigneeUserId")] Guid? AssigneeUserId,
    [property: JsonPropertyName("note")] string? Note,
    [property: JsonPropertyName("occurredAtUtc")] DateTimeOffset OccurredAtUtc);
