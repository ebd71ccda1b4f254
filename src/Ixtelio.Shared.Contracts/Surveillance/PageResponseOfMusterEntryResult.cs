/*
 * Holds one page of MusterEntryResult entries in JSON form, together with a more-results flag and
 * the take and skip counts.
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Positional parameters become init-only properties, and deserialization fills them through the
/// constructor using the JSON names.
/// </summary>
public sealed record PageResponseOfMusterEntryResult(
    [property: System.Text.Json.Serialization.JsonPropertyName("items")] System.Collections.Generic.IReadOnlyList<MusterEntryResult> Items,
    [property: System.Text.Json.Serialization.JsonPropertyName("hasMore")] bool HasMore,
    [property: System.Text.Json.Serialization.JsonPropertyName("take")] int Take,
    [property: System.Text.Json.Serialization.JsonPropertyName("skip")] int Skip);
