/*
 * Describes one takeover of a wall scope as a JSON record with explicit camelCase property names.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// ReleasedAtUtc and ReleaseReason are nullable and serialize as null when unset. ExpiresAtUtc is
/// not nullable, so it always carries a value. Scope is a plain string beside its ScopeId Guid.
/// </summary>
public sealed record WallTakeoverResponse(
  [property: JsonPropertyName("id")] Guid Id,
  [property: JsonPropertyName("scope")] string Scope,
  [property: JsonPropertyName("scopeId")] Guid ScopeId,
  [property: JsonPropertyName("layoutId")] Guid LayoutId,
  [property: JsonPropertyName("priority")] int Priority,
  [property: JsonPropertyName("reason")] string Reason,
  [property: JsonPropertyName("requestedByUserId")] Guid RequestedByUserId,
  [property: JsonPropertyName("acquiredAtUtc")] DateTimeOffset AcquiredAtUtc,
  [property: JsonPropertyName("expiresAtUtc")] DateTimeOffset ExpiresAtUtc,
  [property: JsonPropertyName("releasedAtUtc")] DateTimeOffset? ReleasedAtUtc,
  [property: JsonPropertyName("releaseReason")] string? ReleaseReason
);
