/*
 * Request body for revoking a camera host, with an optional, nullable JSON "reason".
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record RevokeCameraHostRequest([property: System.Text.Json.Serialization.JsonPropertyName("reason")] string? Reason);
