/*
 * Record carrying an analytics rule update, each property bound to the JSON key named in its
 * attribute.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record UpdateAnalyticsRuleRequest(
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("kind")] string Kind,
    [property: JsonPropertyName("sensitivity")] int? Sensitivity,
    [property: JsonPropertyName("cooldownSeconds")] int? CooldownSeconds,
    [property: JsonPropertyName("regionJson")] string RegionJson);
