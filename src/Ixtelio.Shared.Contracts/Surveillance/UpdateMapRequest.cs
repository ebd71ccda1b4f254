/*
 * Record carrying a map update, bound to camelCase JSON keys.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record UpdateMapRequest(
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("scaleMetersPerPixel")] double? ScaleMetersPerPixel,
    [property: JsonPropertyName("isActive")] bool IsActive);
