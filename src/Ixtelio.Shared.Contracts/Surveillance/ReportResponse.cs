/*
 * JSON contract describing one report: its name, type, day window, section names and enabled flag.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// LocationNodeId is nullable, so a report need not be tied to a location node.
/// </summary>
public sealed record ReportResponse(
    [property: JsonPropertyName("id")]
    Guid Id,
    [property: JsonPropertyName("locationNodeId")]
    Guid? LocationNodeId,
    [property: JsonPropertyName("name")]
    string Name,
    [property: JsonPropertyName("type")]
    string Type,
    [property: JsonPropertyName("windowDays")]
    int WindowDays,
    [property: JsonPropertyName("sections")]
    IReadOnlyList<string> Sections,
    [property: JsonPropertyName("isEnabled")]
    bool IsEnabled);
