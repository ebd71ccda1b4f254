/*
 * Request body holding a list of display GUIDs, sent as a JSON array.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record ReplaceWallGroupMembersRequest(
    [property: JsonPropertyName("displayIds")] IReadOnlyList<Guid> DisplayIds);
