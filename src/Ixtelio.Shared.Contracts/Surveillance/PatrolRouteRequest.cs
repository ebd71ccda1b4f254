/*
 * Holds a patrol route's location node, name, expected duration in minutes and active flag, each
 * serialized under the camelCase key named in its attribute.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record PatrolRouteRequest(
    [property: JsonPropertyName("locationNodeId")]
    Guid LocationNodeId,

    [property: JsonPropertyName("name")]
    string Name,

    [property: JsonPropertyName("expectedDurationMinutes")]
    int ExpectedDurationMinutes,

    [property: JsonPropertyName("isActive")]
    bool IsActive);
