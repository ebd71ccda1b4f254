namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

/// <summary>Store an upload against a target (incident, recording, audit).</summary>
public sealed record AttachUploadLinkRequest(
    [property: JsonPropertyName("targetKind")] string TargetKind,
    [property: JsonPropertyName("targetId")] Guid TargetId,
    [property: JsonPropertyName("purpose")] string? Purpose);
