/*
 * Page of CardholderResult items for JSON exchange.
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Record equality compares Items by reference, so pages holding equal contents in separate lists
/// compare unequal.
/// </summary>
public sealed record PageResponseOfCardholderResult(
    [property: System.Text.Json.Serialization.JsonPropertyName("items")] System.Collections.Generic.IReadOnlyList<CardholderResult> Items,
    [property: System.Text.Json.Serialization.JsonPropertyName("hasMore")] bool HasMore,
    [property: System.Text.Json.Serialization.JsonPropertyName("take")] int Take,
    [property: System.Text.Json.Serialization.JsonPropertyName("skip")] int Skip);
