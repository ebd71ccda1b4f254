/*
 * Repeats the route request's fields and adds the route's own id and a checkpoint count;
 * System.Text.Json reads and writes each property under the camelCase name given in its attribute.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record PatrolRouteResponse(
    [property: JsonPropertyName("id")]
    Guid Id,

    [property: JsonPropertyName("locationNodeId")]
    Guid LocationNodeId,

    [property: JsonPropertyName("name")]
    string Name,

    [property: JsonPropertyName("expectedDurationMinutes")]
    int ExpectedDurationMinutes,

    [property: JsonPropertyName("isActive")]
    bool IsActive,

    [property: JsonPropertyName("checkpointCount")]
    int CheckpointCount);
