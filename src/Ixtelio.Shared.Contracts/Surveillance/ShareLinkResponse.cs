using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Describes one single-camera live-view share link.
/// </summary>
public sealed record ShareLinkResponse(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("endpointId")] Guid EndpointId,
    [property: JsonPropertyName("label")] string Label,
    [property: JsonPropertyName("reason")] string Reason,
    [property: JsonPropertyName("canViewLive")] bool CanViewLive,
    [property: JsonPropertyName("canTalk")] bool CanTalk,
    [property: JsonPropertyName("expiresAtUtc")] DateTimeOffset ExpiresAtUtc,
    [property: JsonPropertyName("maximumUses")] int MaximumUses,
    [property: JsonPropertyName("useCount")] int UseCount,
    [property: JsonPropertyName("isUsable")] bool IsUsable,
    [property: JsonPropertyName("revokedAtUtc")] DateTimeOffset? RevokedAtUtc,
    [property: JsonPropertyName("revocationReason")] string? RevocationReason,
    [property: JsonPropertyName("link")] string Link);
