/*
 * Immutable record describing one layout tile: its position, its column and row spans, and flags
 * for audio, overlay and pinning.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// EndpointId is nullable, so a tile can be saved with a null endpoint.
/// </summary>
public sealed record SaveViewerLayoutTileRequest(
    [property: JsonPropertyName("endpointId")] Guid? EndpointId,
    [property: JsonPropertyName("position")] int Position,
    [property: JsonPropertyName("columnSpan")] int ColumnSpan,
    [property: JsonPropertyName("rowSpan")] int RowSpan,
    [property: JsonPropertyName("audioEnabled")] bool AudioEnabled,
    [property: JsonPropertyName("showAnalyticsOverlay")] bool ShowAnalyticsOverlay,
    [property: JsonPropertyName("pinned")] bool Pinned);
