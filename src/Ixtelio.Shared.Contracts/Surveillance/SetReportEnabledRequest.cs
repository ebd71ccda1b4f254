/*
 * Request body with a single JSON boolean, "isEnabled", for a report.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record SetReportEnabledRequest(
    [property: JsonPropertyName("isEnabled")] bool IsEnabled);
