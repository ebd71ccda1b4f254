using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>Result of a session consent decision — the session record after it changed.</summary>
public sealed record SessionConsentResponse(
    [property: JsonPropertyName("sessionId")] Guid    SessionId,
    [property: JsonPropertyName("kind")]      string  Kind,
    [property: JsonPropertyName("endpointId")]Guid    EndpointId,
    [property: JsonPropertyName("consent")]   string  Consent,
    [property: JsonPropertyName("decidedAtUtc")] DateTimeOffset DecidedAtUtc,
    [property: JsonPropertyName("sessionEnded")] bool SessionEnded);
