/*
 * Request body whose only field is a password string.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record RemoveAppLockRequest(
    [property: JsonPropertyName("password")] string Password);
