using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>A report definition the executive can re-run.</summary>
public sealed record ReportResult(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("locationNodeId")] Guid? LocationNodeId,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("type")] string Type,
    [property: JsonPropertyName("windowDays")] int WindowDays,
    [property: JsonPropertyName("sections")] IReadOnlyList<string> Sections,
    [property: JsonPropertyName("isEnabled")] bool IsEnabled);

/// <summary>An immutable record of one report execution.</summary>
public sealed record ReportRunResult(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("reportDefinitionId")] Guid ReportDefinitionId,
    [property: JsonPropertyName("reportName")] string ReportName,
    [property: JsonPropertyName("ranAtUtc")] DateTimeOffset RanAtUtc,
    [property: JsonPropertyName("ranByUserId")] Guid RanByUserId,
    [property: JsonPropertyName("ranByEmail")] string RanByEmail,
    [property: JsonPropertyName("windowFromUtc")] DateTimeOffset WindowFromUtc,
    [property: JsonPropertyName("windowToUtc")] DateTimeOffset WindowToUtc,
    [property: JsonPropertyName("sections")] IReadOnlyList<ReportSectionCount> Sections);

/// <summary>One section and its row count within a report run.</summary>
public sealed record ReportSectionCount(
    [property: JsonPropertyName("section")] string Section,
    [property: JsonPropertyName("rowCount")] int RowCount);

/// <summary>The detection row created by the user report flow.</summary>
public sealed record ReportedDetectionResponse(
    [property: JsonPropertyName("detectionId")] Guid DetectionId,
    [property: JsonPropertyName("eventId")] Guid EventId,
    [property: JsonPropertyName("detectionType")] string DetectionType,
    [property: JsonPropertyName("severity")] string Severity,
    [property: JsonPropertyName("confidence")] double Confidence,
    [property: JsonPropertyName("requiresHumanReview")] bool RequiresHumanReview);
