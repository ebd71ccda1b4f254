using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// One wall display as of the snapshot: the layout it shows, if any, and the takeover holding it,
/// if any.
/// </summary>
public sealed record WallDisplayStateResponse(
  [property: JsonPropertyName("displayId")] Guid DisplayId,
  [property: JsonPropertyName("name")] string Name,
  [property: JsonPropertyName("layoutId")] Guid? LayoutId,
  [property: JsonPropertyName("takeoverId")] Guid? TakeoverId
);
