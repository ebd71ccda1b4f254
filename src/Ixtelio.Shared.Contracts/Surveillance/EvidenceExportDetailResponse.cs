/*
 * Describes one evidence export in full, for a single-export view, with fixed JSON member names.
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

/// <summary>
/// Holds the same members as EvidenceExportResponse plus EvidenceIds. ItemCount is a separate
/// field, and nothing here checks it against the list's length. ManifestSha256 is a string, so its
/// encoding is set by whoever produces it.
/// </summary>
public sealed record EvidenceExportDetailResponse(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("holdId")] Guid HoldId,
    [property: JsonPropertyName("manifestObjectKey")] string ManifestObjectKey,
    [property: JsonPropertyName("manifestSha256")] string ManifestSha256,
    [property: JsonPropertyName("manifestBytes")] long ManifestBytes,
    [property: JsonPropertyName("itemCount")] int ItemCount,
    [property: JsonPropertyName("producedAtUtc")] DateTimeOffset ProducedAtUtc,
    [property: JsonPropertyName("producedByUserId")] Guid ProducedByUserId,
    [property: JsonPropertyName("evidenceIds")] IReadOnlyList<Guid> EvidenceIds);
