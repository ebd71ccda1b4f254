/*
 * Immutable presence policy payload whose properties map to camelCase JSON keys, holding a mode
 * string, a privacy flag and nullable latitude, longitude and radius.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record SavePresencePolicyRequest(
    [property: JsonPropertyName("enabled")] bool Enabled,
    [property: JsonPropertyName("mode")] string Mode,
    [property: JsonPropertyName("privacyWhenHome")] bool PrivacyWhenHome,
    [property: JsonPropertyName("latitude")] double? Latitude,
    [property: JsonPropertyName("longitude")] double? Longitude,
    [property: JsonPropertyName("radiusMeters")] int? RadiusMeters);
