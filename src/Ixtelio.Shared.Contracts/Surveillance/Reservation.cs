/*
 * Immutable record for a reserved amount with its state and expiry, serialized under explicit
 * camelCase JSON names.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// A null CompletedAtUtc means no completion time is set, and ReferenceType and ReferenceId are
/// free strings that may also be null.
/// </summary>
public sealed record Reservation(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("amount")] double Amount,
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("expiresAtUtc")] DateTimeOffset ExpiresAtUtc,
    [property: JsonPropertyName("completedAtUtc")] DateTimeOffset? CompletedAtUtc,
    [property: JsonPropertyName("referenceType")] string? ReferenceType,
    [property: JsonPropertyName("referenceId")] string? ReferenceId,
    [property: JsonPropertyName("description")] string? Description);
