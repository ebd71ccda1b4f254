using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>One UTC calendar day of the money report.</summary>
public sealed record MoneyDay(
    [property: JsonPropertyName("day")] string Day,
    [property: JsonPropertyName("collected")] double Collected,
    [property: JsonPropertyName("refunded")] double Refunded,
    [property: JsonPropertyName("outstanding")] double Outstanding,
    [property: JsonPropertyName("fees")] double Fees);

/// <summary>Per-currency money report over a UTC window. Totals are in
/// <see cref="Currency"/>, and <see cref="Days"/> is the same window
/// bucketed by UTC day.</summary>
public sealed record MoneyReport(
    [property: JsonPropertyName("fromUtc")] DateTimeOffset FromUtc,
    [property: JsonPropertyName("toUtc")] DateTimeOffset ToUtc,
    [property: JsonPropertyName("currency")] string Currency,
    [property: JsonPropertyName("collected")] double Collected,
    [property: JsonPropertyName("refunded")] double Refunded,
    [property: JsonPropertyName("outstanding")] double Outstanding,
    [property: JsonPropertyName("fees")] double Fees,
    [property: JsonPropertyName("days")] IReadOnlyList<MoneyDay> Days);
