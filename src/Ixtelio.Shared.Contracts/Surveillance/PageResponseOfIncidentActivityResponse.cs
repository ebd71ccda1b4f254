/*
 * Holds one page of IncidentActivityResponse items as a JSON contract, plus a hasMore flag and the
 * take and skip values used.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Wire names come from JsonPropertyName on each generated property, so renaming a C# member leaves
/// the JSON shape unchanged.
/// </summary>
public sealed record PageResponseOfIncidentActivityResponse(
    [property: JsonPropertyName("items")]
    IReadOnlyList<IncidentActivityResponse> Items,
    [property: JsonPropertyName("hasMore")]
    bool HasMore,
    [property: JsonPropertyName("take")]
    int Take,
    [property: JsonPropertyName("skip")]
    int Skip);
