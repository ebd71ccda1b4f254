/*
 * Immutable JSON response for an opened session, giving session and endpoint identifiers, an
 * expiry time, an HLS URL, a media token and a consent string.
 */
using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record OpenedSessionResponse(
    [property: JsonPropertyName("sessionId")] Guid SessionId,
    [property: JsonPropertyName("endpointId")] Guid EndpointId,
    [property: JsonPropertyName("expiresAtUtc")] DateTimeOffset ExpiresAtUtc,
    [property: JsonPropertyName("hlsUrl")] string HlsUrl,
    [property: JsonPropertyName("mediaToken")] string MediaToken,
    [property: JsonPropertyName("consent")] string Consent);
