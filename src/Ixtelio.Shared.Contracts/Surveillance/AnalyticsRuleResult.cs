/*
 * Immutable record carrying one analytics rule as JSON, each property bound to a fixed camelCase
 * name for System.Text.Json.
 */
using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// LocationNodeId is the only nullable member; RegionJson stays a raw string, so this type never
/// checks its inner shape.
/// </summary>
public sealed record AnalyticsRuleResult(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("endpointId")] Guid EndpointId,
    [property: JsonPropertyName("locationNodeId")] Guid? LocationNodeId,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("kind")] string Kind,
    [property: JsonPropertyName("sensitivity")] int Sensitivity,
    [property: JsonPropertyName("cooldownSeconds")] int CooldownSeconds,
    [property: JsonPropertyName("regionJson")] string RegionJson,
    [property: JsonPropertyName("isEnabled")] bool IsEnabled);
