/*
 * Carries the JSON reply for revoking one session: its id and a message.
 */
using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record OwnSessionRevokedResponse
(
    [property: JsonPropertyName("sessionId")] Guid SessionId,
    [property: JsonPropertyName("message")] string Message);
