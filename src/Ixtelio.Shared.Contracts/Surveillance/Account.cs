/*
 * Carries an account's balance figures and status as JSON, with each property given a camelCase
 * name.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Amounts are doubles, and nothing here ties Available to Balance or Reserved; Unit is a free
/// string.
/// </summary>
public sealed record Account(
    [property: JsonPropertyName("ownerUserId")] Guid OwnerUserId,
    [property: JsonPropertyName("balance")] double Balance,
    [property: JsonPropertyName("reserved")] double Reserved,
    [property: JsonPropertyName("available")] double Available,
    [property: JsonPropertyName("totalEarned")] double TotalEarned,
    [property: JsonPropertyName("totalSpent")] double TotalSpent,
    [property: JsonPropertyName("isActive")] bool IsActive,
    [property: JsonPropertyName("unit")] string Unit);
