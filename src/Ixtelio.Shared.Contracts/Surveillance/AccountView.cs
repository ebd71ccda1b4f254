/*
 * Projects one user account into an immutable JSON record with fixed camelCase names. Both
 * timestamps are nullable and serialize as null when absent, and Roles is read-only.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record AccountView(
    [property: JsonPropertyName("userId")] Guid UserId,
    [property: JsonPropertyName("email")] string Email,
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("roles")] IReadOnlyList<string> Roles,
    [property: JsonPropertyName("isLockedOut")] bool IsLockedOut,
    [property: JsonPropertyName("lastSignedInAtUtc")] DateTimeOffset? LastSignedInAtUtc,
    [property: JsonPropertyName("passwordSetAtUtc")] DateTimeOffset? PasswordSetAtUtc,
    [property: JsonPropertyName("hasSecondFactor")] bool HasSecondFactor);
