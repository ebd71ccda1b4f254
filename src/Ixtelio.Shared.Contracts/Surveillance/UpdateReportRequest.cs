/*
 * Record carrying a report update; sections travel as one string and the window in days may be
 * null.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record UpdateReportRequest(
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("windowDays")] int? WindowDays,
    [property: JsonPropertyName("sections")] string Sections);
