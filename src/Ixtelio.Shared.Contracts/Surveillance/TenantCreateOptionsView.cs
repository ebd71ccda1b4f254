namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

/// <summary>
/// Option choices for tenant creation.
/// </summary>
public sealed record TenantCreateOptionsView(
    [property: JsonPropertyName("tiers")] IReadOnlyList<string> Tiers,
    [property: JsonPropertyName("locales")] IReadOnlyList<string> Locales);
