/*
 * Defines an immutable JSON contract reporting a shared viewing session's state: its camera
 * endpoint, expiry, consent text, and whether it is still open or why it ended.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Each JsonPropertyName pins the camelCase wire name, so renaming a C# property leaves the
/// serialized field unchanged.
/// </summary>
public sealed record SharedSessionStatusResponse(
    [property: JsonPropertyName("sessionId")] Guid SessionId,
    [property: JsonPropertyName("endpointId")] Guid EndpointId,
    [property: JsonPropertyName("expiresAtUtc")] DateTimeOffset ExpiresAtUtc,
    [property: JsonPropertyName("consent")] string Consent,
    [property: JsonPropertyName("isOpen")] bool IsOpen,
    [property: JsonPropertyName("endedReason")] string? EndedReason);
