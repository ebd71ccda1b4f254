namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

/// <summary>One endpoint as the Office records it.</summary>
public sealed record EndpointResponse(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("kind")] string Kind,
    [property: JsonPropertyName("connectionState")] string ConnectionState,
    [property: JsonPropertyName("location")] string Location,
    [property: JsonPropertyName("lastSeenAtUtc")] DateTimeOffset? LastSeenAtUtc);
