/*
 * Names a camera preset and gives its pan, tilt and zoom as doubles, serialized under fixed
 * lowercase JSON names.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record SaveCameraPresetRequest(
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("pan")] double Pan,
    [property: JsonPropertyName("tilt")] double Tilt,
    [property: JsonPropertyName("zoom")] double Zoom);
