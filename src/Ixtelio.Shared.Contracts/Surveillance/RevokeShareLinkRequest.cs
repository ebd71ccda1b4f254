/*
 * Request body for revoking a share link, with an optional, nullable JSON "reason".
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record RevokeShareLinkRequest([property: System.Text.Json.Serialization.JsonPropertyName("reason")] string? Reason);
