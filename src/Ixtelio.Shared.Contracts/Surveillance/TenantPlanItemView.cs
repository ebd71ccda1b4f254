/*
 * Immutable JSON view of one plan item: display, tier, feature and state strings, plus a list of
 * catalogue price views.
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

/// <summary>
/// ExpiresAtUtc and EntitlementId are nullable, so an item can be sent with no expiry or no linked
/// entitlement; Prices is read-only.
/// </summary>
public sealed record TenantPlanItemView(
    [property: JsonPropertyName("itemKey")] string ItemKey,
    [property: JsonPropertyName("displayName")] string DisplayName,
    [property: JsonPropertyName("tier")] string Tier,
    [property: JsonPropertyName("featureKey")] string FeatureKey,
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("prices")] IReadOnlyList<Ixtelio.Shared.Contracts.Surveillance.CataloguePlanPriceView> Prices,
    [property: JsonPropertyName("expiresAtUtc")] DateTimeOffset? ExpiresAtUtc,
    [property: JsonPropertyName("entitlementId")] Guid? EntitlementId);
