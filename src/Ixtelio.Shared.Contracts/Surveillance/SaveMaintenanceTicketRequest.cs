/*
 * Immutable JSON request shape for saving a maintenance ticket tied to an endpoint, with priority
 * and status passed as plain strings.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Description, AssignedUserId, DueAtUtc and Resolution are nullable; an omitted EndpointId binds
/// to default(Guid) under default serializer settings.
/// </summary>
public sealed record SaveMaintenanceTicketRequest(
    [property: JsonPropertyName("id")] Guid? Id,
    [property: JsonPropertyName("endpointId")] Guid EndpointId,
    [property: JsonPropertyName("title")] string Title,
    [property: JsonPropertyName("priority")] string Priority,
    [property: JsonPropertyName("status")] string Status,
    [property: JsonPropertyName("description")] string? Description,
    [property: JsonPropertyName("assignedUserId")] Guid? AssignedUserId,
    [property: JsonPropertyName("dueAtUtc")] DateTimeOffset? DueAtUtc,
    [property: JsonPropertyName("resolution")] string? Resolution);
