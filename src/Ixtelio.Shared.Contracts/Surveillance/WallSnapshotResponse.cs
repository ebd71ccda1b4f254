/*
 * Defines the JSON shape of a wall snapshot. System.Text.Json serializes it under the camelCase
 * names set by each attribute.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Each takeover in Takeovers nests the full takeover record.
/// </summary>
public sealed record WallSnapshotResponse(
  [property: JsonPropertyName("asOfUtc")] DateTimeOffset AsOfUtc,
  [property: JsonPropertyName("displays")] IReadOnlyList<WallDisplayStateResponse> Displays,
  [property: JsonPropertyName("groups")] IReadOnlyList<WallGroupResponse> Groups,
  [property: JsonPropertyName("scopes")] IReadOnlyList<string> Scopes,
  [property: JsonPropertyName("takeovers")] IReadOnlyList<WallTakeoverResponse> Takeovers
);
