using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>Response from central Host camera-host claim endpoint.</summary>
public sealed record ClaimedCameraHostResponse(
    [property: JsonPropertyName("cameraHostId")] Guid CameraHostId,
    [property: JsonPropertyName("endpointId")] Guid EndpointId,
    [property: JsonPropertyName("endpointName")] string EndpointName,
    [property: JsonPropertyName("displayName")] string DisplayName,
    [property: JsonPropertyName("claimedAtUtc")] DateTimeOffset ClaimedAtUtc);
