/*
 * Carries one user's own account, tenant and KYC status as an immutable record that
 * System.Text.Json serializes and deserializes.
 */
using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Each JsonPropertyName pins the wire name, so renaming a parameter keeps the JSON stable; a null
/// UpdatedAtUtc serializes as null.
/// </summary>
public sealed record KycOwnProfileView(
    [property: JsonPropertyName("userId")] Guid UserId,
    [property: JsonPropertyName("email")] string Email,
    [property: JsonPropertyName("accountState")] string AccountState,
    [property: JsonPropertyName("standing")] string Standing,
    [property: JsonPropertyName("tenantId")] Guid TenantId,
    [property: JsonPropertyName("tenantName")] string TenantName,
    [property: JsonPropertyName("managerEmail")] string ManagerEmail,
    [property: JsonPropertyName("canReview")] bool CanReview,
    [property: JsonPropertyName("kycState")] string KycState,
    [property: JsonPropertyName("pendingCount")] int PendingCount,
    [property: JsonPropertyName("updatedAtUtc")] DateTimeOffset? UpdatedAtUtc);
