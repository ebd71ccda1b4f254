using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Registers an endpoint by name and kind; Location is optional and sent as JSON null when absent.
/// </summary>
public sealed record CreateEndpointRequest(
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("kind")] string Kind,
    [property: JsonPropertyName("location")] string? Location);
