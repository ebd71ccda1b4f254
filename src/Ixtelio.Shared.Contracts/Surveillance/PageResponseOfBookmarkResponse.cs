/*
 * Carries one page of BookmarkResponse items with the hasMore, take and skip values, written by
 * System.Text.Json under the camelCase names given.
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record PageResponseOfBookmarkResponse(
    [property: System.Text.Json.Serialization.JsonPropertyName("items")] System.Collections.Generic.IReadOnlyList<BookmarkResponse> Items,
    [property: System.Text.Json.Serialization.JsonPropertyName("hasMore")] bool HasMore,
    [property: System.Text.Json.Serialization.JsonPropertyName("take")] int Take,
    [property: System.Text.Json.Serialization.JsonPropertyName("skip")] int Skip);
