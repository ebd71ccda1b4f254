/*
 * Defines an immutable JSON contract given to a shared viewer, carrying the session, camera name,
 * expiry, HLS stream URL with its media token, consent text and talk permission.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// It uses the same sessionId, endpointId, expiresAtUtc and consent wire names as the session
/// status contract.
/// </summary>
public sealed record SharedViewerSessionResponse(
    [property: JsonPropertyName("sessionId")] Guid SessionId,
    [property: JsonPropertyName("endpointId")] Guid EndpointId,
    [property: JsonPropertyName("cameraName")] string CameraName,
    [property: JsonPropertyName("expiresAtUtc")] DateTimeOffset ExpiresAtUtc,
    [property: JsonPropertyName("hlsUrl")] string HlsUrl,
    [property: JsonPropertyName("mediaToken")] string MediaToken,
    [property: JsonPropertyName("consent")] string Consent,
    [property: JsonPropertyName("canTalk")] bool CanTalk);
