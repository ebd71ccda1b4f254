/*
 * Represents one page of NotificationDeliveryView entries in JSON, with the list, a more-results
 * flag, and the take and skip counts.
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Two instances are equal only when they share the same Items list object and all three scalar
/// fields match.
/// </summary>
public sealed record PageResponseOfNotificationDeliveryView(
    [property: System.Text.Json.Serialization.JsonPropertyName("items")] System.Collections.Generic.IReadOnlyList<NotificationDeliveryView> Items,
    [property: System.Text.Json.Serialization.JsonPropertyName("hasMore")] bool HasMore,
    [property: System.Text.Json.Serialization.JsonPropertyName("take")] int Take,
    [property: System.Text.Json.Serialization.JsonPropertyName("skip")] int Skip);
