using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Password status for the current session.
/// </summary>
/// <param name="HasPassword">True when an account password exists.</param>
/// <param name="PasswordSetAtUtc">Password-set timestamp, when available.</param>
public sealed record OwnPasswordStatus(
    [property: JsonPropertyName("hasPassword")] bool HasPassword,
    [property: JsonPropertyName("passwordSetAtUtc")] DateTimeOffset? PasswordSetAtUtc);
