using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// The body sent when a device reports its firmware version.
/// </summary>
public sealed record FirmwareReportRequestDto(
    [property: JsonPropertyName("version")] string Version);
