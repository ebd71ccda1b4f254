/*
 * Immutable JSON contract summarizing a viewer layout: grid size, monitor index, flags, and a tile
 * count instead of the tiles themselves.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// JsonPropertyName pins the wire names, so renaming members leaves the JSON unchanged.
/// </summary>
public sealed record ViewerLayoutResponse(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("layoutType")] string LayoutType,
    [property: JsonPropertyName("columns")] int Columns,
    [property: JsonPropertyName("rows")] int Rows,
    [property: JsonPropertyName("monitorIndex")] int MonitorIndex,
    [property: JsonPropertyName("isDefault")] bool IsDefault,
    [property: JsonPropertyName("isShared")] bool IsShared,
    [property: JsonPropertyName("lowBandwidthMode")] bool LowBandwidthMode,
    [property: JsonPropertyName("tileCount")] int TileCount);
