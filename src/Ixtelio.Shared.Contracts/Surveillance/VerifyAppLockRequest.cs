/*
 * Request body with a single PIN string, sent as JSON property "pin".
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record VerifyAppLockRequest(
    [property: System.Text.Json.Serialization.JsonPropertyName("pin")] string Pin);
