/*
 * Request body naming the report definition to run; the id is not nullable.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record RunReportRequest(
    [property: JsonPropertyName("reportDefinitionId")] Guid ReportDefinitionId);
