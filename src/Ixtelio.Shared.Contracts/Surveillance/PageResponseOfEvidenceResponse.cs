/*
 * Holds one page of EvidenceResponse items as a JSON contract, plus a hasMore flag and the take
 * and skip values used.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Without the property: target these attributes would land on constructor parameters, not on the
/// properties that get serialized.
/// </summary>
public sealed record PageResponseOfEvidenceResponse(
    [property: JsonPropertyName("items")]
    IReadOnlyList<EvidenceResponse> Items,
    [property: JsonPropertyName("hasMore")]
    bool HasMore,
    [property: JsonPropertyName("take")]
    int Take,
    [property: JsonPropertyName("skip")]
    int Skip);
