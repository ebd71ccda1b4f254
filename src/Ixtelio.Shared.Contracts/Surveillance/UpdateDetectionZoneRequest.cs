/*
 * Record carrying a detection zone update, with each property bound to the JSON key in its
 * attribute.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record UpdateDetectionZoneRequest(
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("regionJson")] string RegionJson,
    [property: JsonPropertyName("sensitivity")] int? Sensitivity,
    [property: JsonPropertyName("detectionKinds")] IReadOnlyList<string> DetectionKinds);
