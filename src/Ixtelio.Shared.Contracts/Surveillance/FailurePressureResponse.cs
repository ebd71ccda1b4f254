using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// The wire shape of where a Recording's events stand against its expectation. SlopePerDay and R2 may be
/// null; Coverage and FailureEventsPerDay are always set.
/// </summary>
public sealed record FailurePressureResponse(
    [property: JsonPropertyName("slopePerDay")] double? SlopePerDay,
    [property: JsonPropertyName("r2")] double? R2,
    [property: JsonPropertyName("coverage")] double Coverage,
    [property: JsonPropertyName("failureEventsPerDay")] double FailureEventsPerDay);
