using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// One purchasable catalogue item, identified by ItemKey, with its prices per period.
/// </summary>
public sealed record CatalogueItemView(
    [property: JsonPropertyName("itemKey")] string ItemKey,
    [property: JsonPropertyName("displayName")] string DisplayName,
    [property: JsonPropertyName("tier")] string Tier,
    [property: JsonPropertyName("featureKey")] string FeatureKey,
    [property: JsonPropertyName("prices")] IReadOnlyList<CataloguePlanPriceView> Prices);
