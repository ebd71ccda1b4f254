/*
 * Immutable JSON response for an opened talk session, giving its identifiers, an expiry time, a
 * WHIP URL, a media token, ICE servers and a consent string.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record OpenedTalkResponse(
    [property: JsonPropertyName("sessionId")] Guid SessionId,
    [property: JsonPropertyName("endpointId")] Guid EndpointId,
    [property: JsonPropertyName("expiresAtUtc")] DateTimeOffset ExpiresAtUtc,
    [property: JsonPropertyName("whipUrl")] string WhipUrl,
    [property: JsonPropertyName("mediaToken")] string MediaToken,
    [property: JsonPropertyName("iceServers")] IReadOnlyList<IceServerResponse> IceServers,
    [property: JsonPropertyName("consent")] string Consent);
