/*
 * Carries one page of Entry items over JSON, with a hasMore flag and the take and skip values for
 * that page.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// The property: target attaches each JsonPropertyName to the generated property, so these names
/// win over any naming policy.
/// </summary>
public sealed record PageResponseOfEntry(
    [property: JsonPropertyName("items")]
    IReadOnlyList<Entry> Items,
    [property: JsonPropertyName("hasMore")]
    bool HasMore,
    [property: JsonPropertyName("take")]
    int Take,
    [property: JsonPropertyName("skip")]
    int Skip);
