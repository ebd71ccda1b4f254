/*
 * Immutable JSON request carrying one token string, serialized as "token".
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record ViewingSessionByTokenRequest(
    [property: JsonPropertyName("token")] string Token);
