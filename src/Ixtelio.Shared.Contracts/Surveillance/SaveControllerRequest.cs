/*
 * Immutable request shape for saving a controller, carried as JSON with fixed camelCase property
 * names.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// The property: target puts each JsonPropertyName on the generated property, which is what
/// System.Text.Json reads.
/// </summary>
public sealed record SaveControllerRequest(
    [property: JsonPropertyName("id")] Guid? Id,
    [property: JsonPropertyName("controllerKey")] string ControllerKey,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("integrationEndpointId")] Guid? IntegrationEndpointId,
    [property: JsonPropertyName("firmwareVersion")] string? FirmwareVersion,
    [property: JsonPropertyName("isEnabled")] bool IsEnabled);
