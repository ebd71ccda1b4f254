/*
 * JSON body saving one category's email, push and quiet-period settings; it has no inAppEnabled
 * flag.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Both quiet bounds are nullable and unchecked here.
/// </summary>
public sealed record NotificationPreferenceSave(
    [property: JsonPropertyName("categoryKey")] string CategoryKey,
    [property: JsonPropertyName("emailEnabled")] bool EmailEnabled,
    [property: JsonPropertyName("pushEnabled")] bool PushEnabled,
    [property: JsonPropertyName("quietFromMinute")] int? QuietFromMinute,
    [property: JsonPropertyName("quietToMinute")] int? QuietToMinute);
