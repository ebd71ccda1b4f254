using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// One parameter a handler accepts: its key, value kind, whether it must be given and its default.
/// </summary>
public sealed record SchedulerParameterView(
    [property: JsonPropertyName("key")] string Key,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("kind")] string Kind,
    [property: JsonPropertyName("isRequired")] bool IsRequired,
    [property: JsonPropertyName("defaultValue")] string? DefaultValue);
