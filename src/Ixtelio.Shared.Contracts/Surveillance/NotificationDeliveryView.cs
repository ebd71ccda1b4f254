/*
 * Immutable JSON record of one notification delivery, tying a rule and an event to a channel and a
 * recipient.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Channel is free text, and nothing here limits its values.
/// </summary>
public sealed record NotificationDeliveryView(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("ruleId")] Guid RuleId,
    [property: JsonPropertyName("eventId")] Guid EventId,
    [property: JsonPropertyName("channel")] string Channel,
    [property: JsonPropertyName("recipientUserId")] Guid RecipientUserId,
    [property: JsonPropertyName("createdAtUtc")] DateTimeOffset CreatedAtUtc);
