/*
 * Immutable JSON contract reporting whether an app-lock check unlocked, with a reason, a message
 * and an optional lock-expiry time.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record VerifyAppLockResponse(
    [property: JsonPropertyName("unlocked")] bool Unlocked,
    [property: JsonPropertyName("reason")] string Reason,
    [property: JsonPropertyName("message")] string Message,
    [property: JsonPropertyName("lockedUntilUtc")] DateTimeOffset? LockedUntilUtc);
