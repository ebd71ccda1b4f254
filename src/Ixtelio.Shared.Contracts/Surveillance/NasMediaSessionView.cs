/*
 * Carries only a session expiry timestamp, serialised as expiresAtUtc.
 */
using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record NasMediaSessionView([property: JsonPropertyName("expiresAtUtc")] DateTimeOffset ExpiresAtUtc);
