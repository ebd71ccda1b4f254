/*
 * Defines the JSON shapes for incident list and detail payloads, with every wire name fixed by
 * JsonPropertyName so that a serializer naming policy cannot rename it. The detail record nests a
 * capabilities record, which in turn nests a checklist capabilities record. The list response
 * carries paging values and a single list-level CanManageIncident flag.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Paging is reported as Take, Skip and a HasMore flag, with no total count.
/// </summary>
public sealed record IncidentListResponse(
    [property: JsonPropertyName("items")] IReadOnlyList<IncidentResponse> Items,
    [property: JsonPropertyName("hasMore")] bool HasMore,
    [property: JsonPropertyName("take")] int Take,
    [property: JsonPropertyName("skip")] int Skip,
    [property: JsonPropertyName("canManageIncident")] bool CanManageIncident);

/// <summary>
/// PlaybookId, InvestigatingAtUtc, Resolution and ResolvedAtUtc are nullable, while State travels
/// as a plain string rather than an enum.
/// </summary>
public sealed record IncidentDetailResponse(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("endpointId")] Guid EndpointId,
    [property: JsonPropertyName("eventId")] Guid EventId,
    [property: JsonPropertyName("playbookId")] Guid? PlaybookId,
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("title")] string Title,
    [property: JsonPropertyName("openedAtUtc")] DateTimeOffset OpenedAtUtc,
    [property: JsonPropertyName("investigatingAtUtc")] DateTimeOffset? InvestigatingAtUtc,
    [property: JsonPropertyName("resolution")] string? Resolution,
    [property: JsonPropertyName("resolvedAtUtc")] DateTimeOffset? ResolvedAtUtc,
    [property: JsonPropertyName("capabilities")] IncidentCapabilitiesResponse Capabilities);

/// <summary>
/// Permission flags sit alongside AllowedIncidentTransitions, which is a list of state strings.
/// </summary>
public sealed record IncidentCapabilitiesResponse(
    [property: JsonPropertyName("canManageIncident")] bool CanManageIncident,
    [property: JsonPropertyName("canManageChecklist")] bool CanManageChecklist,
    [property: JsonPropertyName("canManageActivities")] bool CanManageActivities,
    [property: JsonPropertyName("canViewHeldEvidence")] bool CanViewHeldEvidence,
    [property: JsonPropertyName("canManageEvidence")] bool CanManageEvidence,
    [property: JsonPropertyName("allowedIncidentTransitions")] IReadOnlyList<string> AllowedIncidentTransitions,
    [property: JsonPropertyName("checklist")] IncidentChecklistCapabilitiesResponse Checklist);

/// <summary>
/// AllowedTransitions maps each state string to a list of state strings, and its keys serialize as
/// JSON object property names.
/// </summary>
public sealed record IncidentChecklistCapabilitiesResponse(
    [property: JsonPropertyName("states")] IReadOnlyList<string> States,
    [property: JsonPropertyName("allowedTransitions")] IReadOnlyDictionary<string, IReadOnlyList<string>> AllowedTransitions,
    [property: JsonPropertyName("noteStates")] IReadOnlyList<string> NoteStates);
