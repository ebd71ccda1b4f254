/*
 * Request body for revoking a session, with an optional, nullable JSON "reason" string.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record RevokeSessionRequest([property: JsonPropertyName("reason")] string? Reason);
