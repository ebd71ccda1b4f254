/*
 * Immutable JSON view that gives the colour tokens and legal kinds as two read-only string lists.
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

public sealed record TenantProfileCatalogueView(
    [property: JsonPropertyName("colourTokens")] IReadOnlyList<string> ColourTokens,
    [property: JsonPropertyName("legalKinds")] IReadOnlyList<string> LegalKinds);
