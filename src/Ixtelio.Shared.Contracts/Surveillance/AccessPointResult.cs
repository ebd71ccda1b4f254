/*
 * Carries one access point as JSON, each positional property renamed to camelCase by attributes;
 * EndpointId may be null.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record AccessPointResult(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("accessPointKey")] string AccessPointKey,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("accessPointType")] string AccessPointType,
    [property: JsonPropertyName("endpointId")] Guid? EndpointId);
