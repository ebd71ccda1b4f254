/*
 * Reports the outcome of a retention sweep as JSON under camelCase names: expired and
 * removed-conversation counts, plus held-back items.
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record RetentionSweepResponse(
    [property: System.Text.Json.Serialization.JsonPropertyName("expiredCount")] int ExpiredCount,
    [property: System.Text.Json.Serialization.JsonPropertyName("removedConversationCount")] int RemovedConversationCount,
    [property: System.Text.Json.Serialization.JsonPropertyName("heldBackCount")] int HeldBackCount,
    [property: System.Text.Json.Serialization.JsonPropertyName("heldBackBy")]
        System.Collections.Generic.IReadOnlyList<string> HeldBackBy);
