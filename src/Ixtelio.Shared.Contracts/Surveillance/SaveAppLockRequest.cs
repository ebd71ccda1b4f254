/*
 * Holds the JSON fields for changing the app lock: the current PIN, a password and the new PIN.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record SaveAppLockRequest(
    [property: JsonPropertyName("currentPin")] string CurrentPin,
    [property: JsonPropertyName("password")] string Password,
    [property: JsonPropertyName("newPin")] string NewPin);
