/*
 * JSON object bundling the category, channel and per-category preference lists with an optional
 * category note.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// CategoryNote is the only nullable member.
/// </summary>
public sealed record NotificationPreferencesView(
    [property: JsonPropertyName("categories")] IReadOnlyList<NotificationCategoryView> Categories,
    [property: JsonPropertyName("categoryNote")] string? CategoryNote,
    [property: JsonPropertyName("channels")] IReadOnlyList<NotificationChannelView> Channels,
    [property: JsonPropertyName("preferences")] IReadOnlyList<NotificationPreferenceView> Preferences);
