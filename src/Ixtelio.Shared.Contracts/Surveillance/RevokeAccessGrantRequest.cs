/*
 * Request body for revoking an access grant; the JSON "reason" may be null or absent.
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record RevokeAccessGrantRequest([property: System.Text.Json.Serialization.JsonPropertyName("reason")] string? Reason);
