using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// The administrative view of one principal's second factor — whether one is enrolled, of which
/// kind, and how many recovery codes remain unused. The enrolled secret itself is never returned.
/// </summary>
public sealed record SecondFactorStatus(
    [property: JsonPropertyName("enrolled")] bool Enrolled,
    [property: JsonPropertyName("kind")] string Kind,
    [property: JsonPropertyName("enrolledAtUtc")] DateTimeOffset? EnrolledAtUtc,
    [property: JsonPropertyName("lastUsedAtUtc")] DateTimeOffset? LastUsedAtUtc,
    [property: JsonPropertyName("recoveryCodesRemaining")] int RecoveryCodesRemaining);
