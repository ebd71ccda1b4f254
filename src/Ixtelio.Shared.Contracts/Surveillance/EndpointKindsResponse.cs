namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

/// <summary>The endpoint-kinds the Office names, a closed set per ADR-0140.</summary>
public sealed record EndpointKindsResponse(
    [property: JsonPropertyName("kinds")] IReadOnlyList<string> Kinds);
