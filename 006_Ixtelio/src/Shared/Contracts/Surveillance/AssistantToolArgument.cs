using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// One named argument of a tool run, its value as text.
/// </summary>
public sealed record AssistantToolArgument(
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("value")] string Value);
