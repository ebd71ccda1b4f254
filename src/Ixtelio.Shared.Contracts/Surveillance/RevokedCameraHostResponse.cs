/*
 * Describes a revoked camera host by its id and display name, with how many cameras were released.
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record RevokedCameraHostResponse(
    [property: System.Text.Json.Serialization.JsonPropertyName("cameraHostId")] System.Guid CameraHostId,
    [property: System.Text.Json.Serialization.JsonPropertyName("displayName")] string DisplayName,
    [property: System.Text.Json.Serialization.JsonPropertyName("camerasReleased")] int CamerasReleased);
