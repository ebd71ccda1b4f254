namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

/// <summary>
/// Operator's view of a tenant deletion request.
/// </summary>
public sealed record TenantDeletionView(
    [property: JsonPropertyName("requestId")] Guid RequestId,
    [property: JsonPropertyName("tenantId")] Guid TenantId,
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("requestedByUserId")] string RequestedByUserId,
    [property: JsonPropertyName("requestedAtUtc")] DateTimeOffset RequestedAtUtc,
    [property: JsonPropertyName("confirmedByUserId")] string? ConfirmedByUserId,
    [property: JsonPropertyName("purgeAfterUtc")] DateTimeOffset? PurgeAfterUtc,
    [property: JsonPropertyName("exportManifestHash")] string? ExportManifestHash,
    [property: JsonPropertyName("completedAtUtc")] DateTimeOffset? CompletedAtUtc);
