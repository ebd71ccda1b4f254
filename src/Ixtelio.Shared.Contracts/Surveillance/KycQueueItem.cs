/*
 * One queue row per subject with email, state, pending count and tenant name, serialized under
 * fixed camelCase names.
 */
using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// LastSubmittedAtUtc is nullable and serializes as null when no time is set.
/// </summary>
public sealed record KycQueueItem(
    [property: JsonPropertyName("subjectUserId")] Guid SubjectUserId,
    [property: JsonPropertyName("email")] string Email,
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("pendingCount")] int PendingCount,
    [property: JsonPropertyName("lastSubmittedAtUtc")] DateTimeOffset? LastSubmittedAtUtc,
    [property: JsonPropertyName("tenantName")] string TenantName);
