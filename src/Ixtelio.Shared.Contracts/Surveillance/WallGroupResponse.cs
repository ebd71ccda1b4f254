using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// A named group of wall displays; DisplayIds is the full member set.
/// </summary>
public sealed record WallGroupResponse(
  [property: JsonPropertyName("id")] Guid Id,
  [property: JsonPropertyName("name")] string Name,
  [property: JsonPropertyName("isActive")] bool IsActive,
  [property: JsonPropertyName("displayIds")] IReadOnlyList<Guid> DisplayIds
);
