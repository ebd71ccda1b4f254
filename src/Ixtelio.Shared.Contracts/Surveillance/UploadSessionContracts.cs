using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>Options + upload surface for the upload client.</summary>
public sealed record UploadOptionsResponse(
    [property: JsonPropertyName("maxBytes")] long MaxBytes,
    [property: JsonPropertyName("sessionMinutes")] int SessionMinutes,
    [property: JsonPropertyName("extensions")] IReadOnlyList<string> Extensions,
    [property: JsonPropertyName("attachTo")] IReadOnlyList<UploadAttachOption> AttachTo);

/// <summary>Progress of an upload session.</summary>
public sealed record UploadProgress(
    [property: JsonPropertyName("sessionId")] Guid SessionId,
    [property: JsonPropertyName("offset")] long Offset,
    [property: JsonPropertyName("declaredLengthBytes")] long DeclaredLengthBytes,
    [property: JsonPropertyName("expiresAtUtc")] DateTimeOffset ExpiresAtUtc);

/// <summary>Status view of an upload session.</summary>
public sealed record UploadStatus(
    [property: JsonPropertyName("sessionId")] Guid SessionId,
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("offset")] long Offset,
    [property: JsonPropertyName("declaredLengthBytes")] long DeclaredLengthBytes,
    [property: JsonPropertyName("expiresAtUtc")] DateTimeOffset ExpiresAtUtc,
    [property: JsonPropertyName("expired")] bool Expired,
    [property: JsonPropertyName("attachment")] UploadAttachmentView? Attachment);

/// <summary>Result of a quarantine release pass.</summary>
public sealed record UploadQuarantineReleaseResult(
    [property: JsonPropertyName("examined")] int Examined,
    [property: JsonPropertyName("released")] int Released,
    [property: JsonPropertyName("missing")] int Missing,
    [property: JsonPropertyName("deferred")] int Deferred,
    [property: JsonPropertyName("moreRemain")] bool MoreRemain);

/// <summary>The user-tree scope visible to an actor.</summary>
public sealed record UserTreeVisibility(
    [property: JsonPropertyName("actorUserId")] Guid ActorUserId,
    [property: JsonPropertyName("scope")] long Scope);
