/*
 * Request body that moves an alert to a new State. The assignee and the note default to null when
 * they are left out.
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

public sealed record TransitionAlertRequest(
    [property: JsonPropertyName("state")]          string State,
    [property: JsonPropertyName("assigneeUserId")] Guid? AssigneeUserId = null,
    [property: JsonPropertyName("note")]           string? Note = null);
