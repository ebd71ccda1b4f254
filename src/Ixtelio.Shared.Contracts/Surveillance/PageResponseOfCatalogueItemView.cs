/*
 * One page of CatalogueItemView entries and its paging values, shaped for JSON.
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Positional parameters become init-only properties, and the JsonPropertyName attributes fix their
/// camelCase wire names.
/// </summary>
public sealed record PageResponseOfCatalogueItemView(
    [property: System.Text.Json.Serialization.JsonPropertyName("items")] System.Collections.Generic.IReadOnlyList<CatalogueItemView> Items,
    [property: System.Text.Json.Serialization.JsonPropertyName("hasMore")] bool HasMore,
    [property: System.Text.Json.Serialization.JsonPropertyName("take")] int Take,
    [property: System.Text.Json.Serialization.JsonPropertyName("skip")] int Skip);
