/*
 * Record carrying a location update, its properties bound to the JSON keys named in their
 * attributes.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record UpdateLocationRequest(
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("code")] string? Code,
    [property: JsonPropertyName("parentId")] Guid? ParentId,
    [property: JsonPropertyName("moves")] bool Moves);
