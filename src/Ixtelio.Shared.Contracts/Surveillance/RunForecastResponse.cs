/*
 * Forecast run result: generation time, lookback and horizon hours as plain ints (unlike the
 * nullable request fields), the model description and a read-only list of endpoint forecasts.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record RunForecastResponse(
    [property: JsonPropertyName("generatedAtUtc")] DateTimeOffset GeneratedAtUtc,
    [property: JsonPropertyName("lookbackHours")] int LookbackHours,
    [property: JsonPropertyName("horizonHours")] int HorizonHours,
    [property: JsonPropertyName("model")] PredictiveModelResponse Model,
    [property: JsonPropertyName("forecasts")] IReadOnlyList<EndpointForecastResponse> Forecasts);
