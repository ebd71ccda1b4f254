/*
 * JSON view of one category's notification settings, which adds inAppEnabled to the fields
 * NotificationPreferenceSave sends.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// The record enforces no range or pairing on the nullable quiet bounds.
/// </summary>
public sealed record NotificationPreferenceView(
    [property: JsonPropertyName("categoryKey")] string CategoryKey,
    [property: JsonPropertyName("inAppEnabled")] bool InAppEnabled,
    [property: JsonPropertyName("emailEnabled")] bool EmailEnabled,
    [property: JsonPropertyName("pushEnabled")] bool PushEnabled,
    [property: JsonPropertyName("quietFromMinute")] int? QuietFromMinute,
    [property: JsonPropertyName("quietToMinute")] int? QuietToMinute);
