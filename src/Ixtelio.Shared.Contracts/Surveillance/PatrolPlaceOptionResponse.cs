/*
 * Carries a location node id and a display label under camelCase JSON names.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record PatrolPlaceOptionResponse(
    [property: JsonPropertyName("locationNodeId")]
    Guid LocationNodeId,

    [property: JsonPropertyName("label")]
    string Label);
