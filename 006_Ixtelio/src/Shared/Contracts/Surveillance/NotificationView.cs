using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// One notice in the member's own inbox. ReadAtUtc stays null until the notice is marked read.
/// </summary>
public sealed record NotificationView(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("categoryKey")] string CategoryKey,
    [property: JsonPropertyName("title")] string Title,
    [property: JsonPropertyName("body")] string Body,
    [property: JsonPropertyName("createdAtUtc")] DateTimeOffset CreatedAtUtc,
    [property: JsonPropertyName("readAtUtc")] DateTimeOffset? ReadAtUtc);
