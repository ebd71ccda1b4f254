/*
 * Immutable records that carry upload data as JSON, with each property pinned by JsonPropertyName
 * to a fixed camelCase key, so renaming a C# property leaves the wire format unchanged. A shared
 * session id appears in the opened intent, the material request and the attachment view. All
 * timestamps use DateTimeOffset, so their offsets survive serialization.
 */
using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record UploadAttachOption(
    [property: JsonPropertyName("targetKind")] string TargetKind,
    [property: JsonPropertyName("purpose")] string Purpose);

public sealed record UploadAttachmentView(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("sessionId")] Guid SessionId,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("contentType")] string ContentType,
    [property: JsonPropertyName("lengthBytes")] long LengthBytes,
    [property: JsonPropertyName("sha256")] string Sha256,
    [property: JsonPropertyName("scannedAtUtc")] DateTimeOffset ScannedAtUtc,
    [property: JsonPropertyName("committedAtUtc")] DateTimeOffset CommittedAtUtc);

/// <summary>
/// The declared length is a long, like LengthBytes on attachments, so sizes past two gigabytes fit
/// without overflow.
/// </summary>
public sealed record UploadIntentOpened(
    [property: JsonPropertyName("sessionId")] Guid SessionId,
    [property: JsonPropertyName("token")] string Token,
    [property: JsonPropertyName("expiresAtUtc")] DateTimeOffset ExpiresAtUtc,
    [property: JsonPropertyName("declaredLengthBytes")] long DeclaredLengthBytes);

/// <summary>
/// DetachedAtUtc is the only nullable field in these records, so a link can exist with no detach
/// time set.
/// </summary>
public sealed record UploadLinkView(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("attachmentId")] Guid AttachmentId,
    [property: JsonPropertyName("purpose")] string Purpose,
    [property: JsonPropertyName("targetKind")] string TargetKind,
    [property: JsonPropertyName("targetId")] Guid TargetId,
    [property: JsonPropertyName("linkedAtUtc")] DateTimeOffset LinkedAtUtc,
    [property: JsonPropertyName("detachedAtUtc")] DateTimeOffset? DetachedAtUtc);

public sealed record UploadMaterialRequest(
    [property: JsonPropertyName("sessionId")] Guid SessionId);
