using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// One verification document as listed on a profile. SizeBytes is the size the server reports;
/// DocumentTypeLabelKey is a lookup key, not the displayed text. ScannedAtUtc and DecisionReason
/// stay null until the document has been scanned or decided.
/// </summary>
public sealed record KycDocumentView(
    [property: JsonPropertyName("documentId")] Guid DocumentId,
    [property: JsonPropertyName("fileName")] string FileName,
    [property: JsonPropertyName("contentType")] string ContentType,
    [property: JsonPropertyName("sizeBytes")] long SizeBytes,
    [property: JsonPropertyName("documentTypeLabelKey")] string DocumentTypeLabelKey,
    [property: JsonPropertyName("status")] string Status,
    [property: JsonPropertyName("scannedAtUtc")] DateTimeOffset? ScannedAtUtc,
    [property: JsonPropertyName("decisionReason")] string? DecisionReason);
