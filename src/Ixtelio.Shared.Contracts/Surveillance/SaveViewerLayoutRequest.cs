/*
 * Immutable record describing a viewer layout to save: a Columns by Rows grid on a given monitor
 * index, plus default, sharing and low-bandwidth flags.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// The property: target places each JsonPropertyName on the generated property, which sets the JSON
/// key.
/// </summary>
public sealed record SaveViewerLayoutRequest(
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("layoutType")] string LayoutType,
    [property: JsonPropertyName("columns")] int Columns,
    [property: JsonPropertyName("rows")] int Rows,
    [property: JsonPropertyName("monitorIndex")] int MonitorIndex,
    [property: JsonPropertyName("isDefault")] bool IsDefault,
    [property: JsonPropertyName("isShared")] bool IsShared,
    [property: JsonPropertyName("lowBandwidthMode")] bool LowBandwidthMode);
