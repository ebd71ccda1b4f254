/*
 * Carries the JSON reply for revoking several sessions at once: a count and a message.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record OwnSessionsRevokedResponse
(
    [property: JsonPropertyName("count")] int Count,
    [property: JsonPropertyName("message")] string Message);
