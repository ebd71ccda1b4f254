/*
 * Immutable notification rule payload whose properties are bound to fixed camelCase JSON keys
 * through System.Text.Json attributes.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Id, deduplication window and flood limit are nullable; event kinds is a single string, unlike
/// the channel and recipient lists.
/// </summary>
public sealed record SaveNotificationRuleRequest(
    [property: JsonPropertyName("id")] Guid? Id,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("eventKinds")] string EventKinds,
    [property: JsonPropertyName("isEnabled")] bool IsEnabled,
    [property: JsonPropertyName("deduplicationWindowSeconds")] int? DeduplicationWindowSeconds,
    [property: JsonPropertyName("floodLimitPerMinute")] int? FloodLimitPerMinute,
    [property: JsonPropertyName("channels")] IReadOnlyList<string> Channels,
    [property: JsonPropertyName("recipients")] IReadOnlyList<Guid> Recipients,
    [property: JsonPropertyName("schedule")] ScheduleRequest Schedule);
