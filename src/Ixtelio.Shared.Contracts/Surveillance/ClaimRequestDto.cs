using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>Device-key claim payload sent to the central Host.</summary>
public sealed record ClaimRequestDto(
    [property: JsonPropertyName("enrollmentCode")] string EnrollmentCode,
    [property: JsonPropertyName("deviceKey")] string DeviceKey,
    [property: JsonPropertyName("installId")] string InstallId,
    [property: JsonPropertyName("displayName")] string DisplayName,
    [property: JsonPropertyName("platform")] string Platform,
    [property: JsonPropertyName("agentVersion")] string AgentVersion,
    [property: JsonPropertyName("publicKeyPem")] string PublicKeyPem);
