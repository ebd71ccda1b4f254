using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// One assistant conversation in the library list: its title and when it last changed.
/// </summary>
public sealed record AssistantConversationView(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("title")] string Title,
    [property: JsonPropertyName("createdAtUtc")] DateTimeOffset CreatedAtUtc,
    [property: JsonPropertyName("updatedAtUtc")] DateTimeOffset UpdatedAtUtc);
