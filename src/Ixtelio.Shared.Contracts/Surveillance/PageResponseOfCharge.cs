/*
 * Page of Charge records with hasMore, take and skip, serialized under the camelCase names
 * declared on each property.
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record PageResponseOfCharge(
    [property: System.Text.Json.Serialization.JsonPropertyName("items")] System.Collections.Generic.IReadOnlyList<Charge> Items,
    [property: System.Text.Json.Serialization.JsonPropertyName("hasMore")] bool HasMore,
    [property: System.Text.Json.Serialization.JsonPropertyName("take")] int Take,
    [property: System.Text.Json.Serialization.JsonPropertyName("skip")] int Skip);
