using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>A session as the portal displays it.</summary>
public sealed record SessionView(
    [property: JsonPropertyName("sessionId")]   Guid           SessionId,
    [property: JsonPropertyName("state")]       string         State,
    [property: JsonPropertyName("startedAtUtc")]DateTimeOffset StartedAtUtc,
    [property: JsonPropertyName("expiresAtUtc")]DateTimeOffset ExpiresAtUtc,
    [property: JsonPropertyName("lastUsedAtUtc")]DateTimeOffset? LastUsedAtUtc,
    [property: JsonPropertyName("endedAtUtc")]  DateTimeOffset? EndedAtUtc,
    [property: JsonPropertyName("endReason")]   string?        EndReason,
    [property: JsonPropertyName("userAgent")]   string?        UserAgent,
    [property: JsonPropertyName("ipAddress")]   string?        IpAddress);
