using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>An alert work item.</summary>
/// <param name="Id">The alert id.</param>
/// <param name="EndpointId">The endpoint it concerns.</param>
/// <param name="EndpointName">The endpoint name.</param>
/// <param name="Kind">The event kind that raised it.</param>
/// <param name="Detail">The alert detail text.</param>
/// <param name="Position">The lifecycle position.</param>
/// <param name="RaisedAtUtc">When it was raised, UTC.</param>
/// <param name="AcknowledgedAtUtc">When it was acknowledged, UTC.</param>
/// <param name="AssignedToUserId">The assignee.</param>
/// <param name="AssignedAtUtc">When it was assigned, UTC.</param>
/// <param name="ResolvedAtUtc">When it was resolved, UTC.</param>
/// <param name="ReviewedAtUtc">When it was reviewed, UTC.</param>
public sealed record AlertWorkItemResult(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("endpointId")] Guid EndpointId,
    [property: JsonPropertyName("endpointName")] string EndpointName,
    [property: JsonPropertyName("kind")] string Kind,
    [property: JsonPropertyName("detail")] string Detail,
    [property: JsonPropertyName("position")] string Position,
    [property: JsonPropertyName("raisedAtUtc")] DateTimeOffset RaisedAtUtc,
    [property: JsonPropertyName("acknowledgedAtUtc")] DateTimeOffset? AcknowledgedAtUtc,
    [property: JsonPropertyName("assignedToUserId")] Guid? AssignedToUserId,
    [property: JsonPropertyName("assignedAtUtc")] DateTimeOffset? AssignedAtUtc,
    [property: JsonPropertyName("resolvedAtUtc")] DateTimeOffset? ResolvedAtUtc,
    [property: JsonPropertyName("reviewedAtUtc")] DateTimeOffset? ReviewedAtUtc);
