/*
 * Request record with a location node, an optional incident, a name and an expected count, which
 * is an int with no range check here.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record StartMusterSessionRequest(
    [property: JsonPropertyName("locationNodeId")] Guid LocationNodeId,
    [property: JsonPropertyName("incidentId")] Guid? IncidentId,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("expectedCount")] int ExpectedCount);
