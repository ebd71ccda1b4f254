/*
 * Immutable JSON view of lock state; both timestamps are nullable DateTimeOffset values, so either
 * may be null.
 */
using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record AppLockView(
    [property: JsonPropertyName("enabled")] bool Enabled,
    [property: JsonPropertyName("lastChangedAtUtc")] DateTimeOffset? LastChangedAtUtc,
    [property: JsonPropertyName("lockedUntilUtc")] DateTimeOffset? LockedUntilUtc,
    [property: JsonPropertyName("backgroundGraceSeconds")] int BackgroundGraceSeconds);
