/*
 * Defines the JSON shapes exchanged for surveillance maintenance tickets, bookmarks, privacy mask
 * regions and media access authorization. Each is an immutable positional record with no behavior.
 * Explicit JsonPropertyName attributes fix the camelCase wire names whatever naming policy the
 * System.Text.Json serializer is given.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Priority and Status are plain strings, so this type enforces no set of values. The nullable
/// assignee, due, resolved and updated fields serialize as JSON null when empty, while Resolution
/// is a non-nullable string.
/// </summary>
public sealed record MaintenanceTicketView(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("endpointId")] Guid EndpointId,
    [property: JsonPropertyName("endpointName")] string EndpointName,
    [property: JsonPropertyName("title")] string Title,
    [property: JsonPropertyName("priority")] string Priority,
    [property: JsonPropertyName("status")] string Status,
    [property: JsonPropertyName("description")] string Description,
    [property: JsonPropertyName("assignedUserId")] Guid? AssignedUserId,
    [property: JsonPropertyName("assignedUserEmail")] string? AssignedUserEmail,
    [property: JsonPropertyName("dueAtUtc")] DateTimeOffset? DueAtUtc,
    [property: JsonPropertyName("resolvedAtUtc")] DateTimeOffset? ResolvedAtUtc,
    [property: JsonPropertyName("resolution")] string Resolution,
    [property: JsonPropertyName("createdAtUtc")] DateTimeOffset CreatedAtUtc,
    [property: JsonPropertyName("updatedAtUtc")] DateTimeOffset? UpdatedAtUtc);

/// <summary>
/// RecordingId is nullable, so a bookmark can name an endpoint and an instant without naming a
/// recording.
/// </summary>
public sealed record MarkBookmarkRequest(
    [property: JsonPropertyName("endpointId")] Guid EndpointId,
    [property: JsonPropertyName("recordingId")] Guid? RecordingId,
    [property: JsonPropertyName("occurredAtUtc")] DateTimeOffset OccurredAtUtc,
    [property: JsonPropertyName("note")] string Note);

/// <summary>
/// Region and Effect are free-form strings, and their format is not checked here.
/// </summary>
public sealed record MaskRegionRequest(
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("region")] string Region,
    [property: JsonPropertyName("effect")] string Effect);

/// <summary>
/// User, Password, Token, Ip and Query are nullable, so a request may carry credentials, a token or
/// neither. Action, Path and Protocol are always required by the constructor.
/// </summary>
public sealed record MediaAuthorizationRequest(
    [property: JsonPropertyName("user")] string? User,
    [property: JsonPropertyName("password")] string? Password,
    [property: JsonPropertyName("token")] string? Token,
    [property: JsonPropertyName("action")] string Action,
    [property: JsonPropertyName("path")] string Path,
    [property: JsonPropertyName("protocol")] string Protocol,
    [property: JsonPropertyName("ip")] string? Ip,
    [property: JsonPropertyName("query")] string? Query);
