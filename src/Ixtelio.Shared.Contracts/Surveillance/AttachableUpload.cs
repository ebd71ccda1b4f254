namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

/// <summary>One scanned, safe upload that can be attached to a case-file target.</summary>
public sealed record AttachableUpload(
    [property: JsonPropertyName("attachmentId")] Guid AttachmentId,
    [property: JsonPropertyName("fileName")] string FileName,
    [property: JsonPropertyName("bytes")] long Bytes,
    [property: JsonPropertyName("scannedAtUtc")] DateTimeOffset ScannedAtUtc);
