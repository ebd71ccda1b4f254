/*
 * Key and display-name pair that serializes under fixed camelCase JSON names.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record CatalogueFeatureView(
    [property: JsonPropertyName("key")] string Key,
    [property: JsonPropertyName("displayName")] string DisplayName);
