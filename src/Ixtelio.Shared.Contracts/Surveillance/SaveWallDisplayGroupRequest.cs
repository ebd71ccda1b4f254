/*
 * Immutable JSON contract for saving a wall display group's name and active flag.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record SaveWallDisplayGroupRequest(
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("isActive")] bool IsActive);
