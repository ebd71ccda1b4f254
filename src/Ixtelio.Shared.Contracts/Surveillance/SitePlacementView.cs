/*
 * Immutable record pairing an endpoint with a location node and an optional map position,
 * serialized under the attribute names.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// MapId, the two positions and rotation are each nullable on their own, so nothing here requires
/// them to be set together.
/// </summary>
public sealed record SitePlacementView(
    [property: JsonPropertyName("endpointId")] Guid EndpointId,
    [property: JsonPropertyName("endpointName")] string EndpointName,
    [property: JsonPropertyName("locationNodeId")] Guid LocationNodeId,
    [property: JsonPropertyName("mapId")] Guid? MapId,
    [property: JsonPropertyName("positionX")] double? PositionX,
    [property: JsonPropertyName("positionY")] double? PositionY,
    [property: JsonPropertyName("rotationDegrees")] double? RotationDegrees,
    [property: JsonPropertyName("hasInstallationPhoto")] bool HasInstallationPhoto);
