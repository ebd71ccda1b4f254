using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// The wire shape of one recorded firmware report - which device reported which version, and when.
/// </summary>
public sealed record FirmwareReportResponse(
    [property: JsonPropertyName("endpointId")] Guid EndpointId,
    [property: JsonPropertyName("version")] string Version,
    [property: JsonPropertyName("reportedAtUtc")] DateTimeOffset? ReportedAtUtc);
