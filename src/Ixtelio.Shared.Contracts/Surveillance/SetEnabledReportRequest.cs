using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Request body that switches a report on or off via "isEnabled".
/// </summary>
public sealed record SetEnabledReportRequest(
    [property: JsonPropertyName("isEnabled")] bool IsEnabled);
