/*
 * Packages a page of MusterSummaryResult entries for JSON, carrying the list alongside a
 * more-results flag and the take and skip counts.
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// The record is sealed, so no derived page type can add fields or change equality.
/// </summary>
public sealed record PageResponseOfMusterSummaryResult(
    [property: System.Text.Json.Serialization.JsonPropertyName("items")] System.Collections.Generic.IReadOnlyList<MusterSummaryResult> Items,
    [property: System.Text.Json.Serialization.JsonPropertyName("hasMore")] bool HasMore,
    [property: System.Text.Json.Serialization.JsonPropertyName("take")] int Take,
    [property: System.Text.Json.Serialization.JsonPropertyName("skip")] int Skip);
