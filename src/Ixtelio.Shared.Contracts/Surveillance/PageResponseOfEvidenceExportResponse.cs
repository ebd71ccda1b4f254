/*
 * Wraps one page of EvidenceExportResponse items for JSON transport, alongside a hasMore flag and
 * the page's take and skip values.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// JsonPropertyName, applied through property:, fixes the serialized names to items, hasMore, take
/// and skip regardless of naming policy.
/// </summary>
public sealed record PageResponseOfEvidenceExportResponse(
    [property: JsonPropertyName("items")]
    IReadOnlyList<EvidenceExportResponse> Items,
    [property: JsonPropertyName("hasMore")]
    bool HasMore,
    [property: JsonPropertyName("take")]
    int Take,
    [property: JsonPropertyName("skip")]
    int Skip);
