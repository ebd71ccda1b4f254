/*
 * Immutable JSON contract for one layout tile, linked to its layout by LayoutId and placed by
 * Position plus column and row spans.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// EndpointId is nullable, so a tile may have no endpoint.
/// </summary>
public sealed record ViewerLayoutTileResponse(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("layoutId")] Guid LayoutId,
    [property: JsonPropertyName("endpointId")] Guid? EndpointId,
    [property: JsonPropertyName("position")] int Position,
    [property: JsonPropertyName("columnSpan")] int ColumnSpan,
    [property: JsonPropertyName("rowSpan")] int RowSpan,
    [property: JsonPropertyName("audioEnabled")] bool AudioEnabled,
    [property: JsonPropertyName("showAnalyticsOverlay")] bool ShowAnalyticsOverlay,
    [property: JsonPropertyName("pinned")] bool Pinned);
