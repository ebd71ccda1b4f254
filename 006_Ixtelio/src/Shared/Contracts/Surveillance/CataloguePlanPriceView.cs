using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// One period/amount price of a catalogue plan; Amount is read together with Currency.
/// </summary>
public sealed record CataloguePlanPriceView(
    [property: JsonPropertyName("period")] string Period,
    [property: JsonPropertyName("amount")] double Amount,
    [property: JsonPropertyName("currency")] string Currency);
