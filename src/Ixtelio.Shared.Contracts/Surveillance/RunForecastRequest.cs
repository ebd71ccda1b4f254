/*
 * Forecast run request body; every field is nullable, so an omitted JSON property arrives as null.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record RunForecastRequest(
    [property: JsonPropertyName("endpointId")] Guid? EndpointId,
    [property: JsonPropertyName("lookbackHours")] int? LookbackHours,
    [property: JsonPropertyName("horizonHours")] int? HorizonHours);
