/*
 * Summarises an evidence export as an immutable record with fixed JSON member names, identifying
 * the stored manifest by object key, hash and size.
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

/// <summary>
/// Omits the evidence ID list that EvidenceExportDetailResponse carries, so listing many exports
/// never has to load each export's items.
/// </summary>
public sealed record EvidenceExportResponse(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("holdId")] Guid HoldId,
    [property: JsonPropertyName("manifestObjectKey")] string ManifestObjectKey,
    [property: JsonPropertyName("manifestSha256")] string ManifestSha256,
    [property: JsonPropertyName("manifestBytes")] long ManifestBytes,
    [property: JsonPropertyName("itemCount")] int ItemCount,
    [property: JsonPropertyName("producedAtUtc")] DateTimeOffset ProducedAtUtc,
    [property: JsonPropertyName("producedByUserId")] Guid ProducedByUserId);
