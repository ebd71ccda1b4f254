using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Public tenant view: slug, display name, default locale and brand.
/// </summary>
public sealed record TenantPublicView(
    [property: JsonPropertyName("slug")] string Slug,
    [property: JsonPropertyName("displayName")] string DisplayName,
    [property: JsonPropertyName("defaultLocale")] string DefaultLocale,
    [property: JsonPropertyName("brand")] TenantBrandView Brand);
