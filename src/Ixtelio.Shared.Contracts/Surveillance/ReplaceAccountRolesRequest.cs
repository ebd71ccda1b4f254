/*
 * Request body holding a list of role GUIDs, sent as a JSON array.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record ReplaceAccountRolesRequest(
    [property: JsonPropertyName("roleIds")] IReadOnlyList<Guid> RoleIds);
