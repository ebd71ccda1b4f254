using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// One catalogue plan: the features it grants and its prices per period.
/// </summary>
public sealed record CataloguePlanView(
    [property: JsonPropertyName("itemKey")] string ItemKey,
    [property: JsonPropertyName("displayName")] string DisplayName,
    [property: JsonPropertyName("tier")] string Tier,
    [property: JsonPropertyName("features")] IReadOnlyList<CatalogueFeatureView> Features,
    [property: JsonPropertyName("prices")] IReadOnlyList<CataloguePlanPriceView> Prices);
