/*
 * Request body for a revocation that carries the current password under JSON "currentPassword".
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record RevokeRequest([property: System.Text.Json.Serialization.JsonPropertyName("currentPassword")] string CurrentPassword);
