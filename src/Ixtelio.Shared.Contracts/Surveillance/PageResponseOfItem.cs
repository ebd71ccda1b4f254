/*
 * Carries one page of Item results as JSON, with the item list, a more-results flag, and the take
 * and skip counts.
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Record equality compares Items by list reference, not by contents.
/// </summary>
public sealed record PageResponseOfItem(
    [property: System.Text.Json.Serialization.JsonPropertyName("items")] System.Collections.Generic.IReadOnlyList<Item> Items,
    [property: System.Text.Json.Serialization.JsonPropertyName("hasMore")] bool HasMore,
    [property: System.Text.Json.Serialization.JsonPropertyName("take")] int Take,
    [property: System.Text.Json.Serialization.JsonPropertyName("skip")] int Skip);
