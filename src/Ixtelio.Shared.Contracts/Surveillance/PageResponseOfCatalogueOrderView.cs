/*
 * Holds a page of CatalogueOrderView results alongside hasMore, take and skip, mapped to JSON
 * through attributes on the generated properties.
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record PageResponseOfCatalogueOrderView(
    [property: System.Text.Json.Serialization.JsonPropertyName("items")] System.Collections.Generic.IReadOnlyList<CatalogueOrderView> Items,
    [property: System.Text.Json.Serialization.JsonPropertyName("hasMore")] bool HasMore,
    [property: System.Text.Json.Serialization.JsonPropertyName("take")] int Take,
    [property: System.Text.Json.Serialization.JsonPropertyName("skip")] int Skip);
