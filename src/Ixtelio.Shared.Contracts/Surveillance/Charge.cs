using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>Начисление за охрану за период. Response только.</summary>
public sealed record Charge(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("kind")] string Kind,
    [property: JsonPropertyName("status")] string Status,
    [property: JsonPropertyName("amount")] double Amount,
    [property: JsonPropertyName("currency")] string Currency,
    [property: JsonPropertyName("periodStartUtc")] DateTimeOffset PeriodStartUtc,
    [property: JsonPropertyName("periodEndUtc")] DateTimeOffset PeriodEndUtc,
    [property: JsonPropertyName("chargedAtUtc")] DateTimeOffset ChargedAtUtc,
    [property: JsonPropertyName("note")] string Note);
