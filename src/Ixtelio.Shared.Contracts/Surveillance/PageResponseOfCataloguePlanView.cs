/*
 * Page of CataloguePlanView items with hasMore, take and skip.
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// The property: target places each JsonPropertyName on the generated property, where
/// System.Text.Json reads it.
/// </summary>
public sealed record PageResponseOfCataloguePlanView(
    [property: System.Text.Json.Serialization.JsonPropertyName("items")] System.Collections.Generic.IReadOnlyList<CataloguePlanView> Items,
    [property: System.Text.Json.Serialization.JsonPropertyName("hasMore")] bool HasMore,
    [property: System.Text.Json.Serialization.JsonPropertyName("take")] int Take,
    [property: System.Text.Json.Serialization.JsonPropertyName("skip")] int Skip);
