/*
 * Serializes one page of LegalHoldResponse entries along with a more-results flag and the take and
 * skip counts.
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Each property's JSON name is fixed here, so the serializer's naming policy does not change the
/// camelCase keys.
/// </summary>
public sealed record PageResponseOfLegalHoldResponse(
    [property: System.Text.Json.Serialization.JsonPropertyName("items")] System.Collections.Generic.IReadOnlyList<LegalHoldResponse> Items,
    [property: System.Text.Json.Serialization.JsonPropertyName("hasMore")] bool HasMore,
    [property: System.Text.Json.Serialization.JsonPropertyName("take")] int Take,
    [property: System.Text.Json.Serialization.JsonPropertyName("skip")] int Skip);
