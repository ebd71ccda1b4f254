using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Jeden riadok demo settlement exportu.
/// </summary>
public sealed record SandboxSettlementLine(
    [property: JsonPropertyName("paymentId")] string PaymentId,
    [property: JsonPropertyName("orderReference")] string OrderReference,
    [property: JsonPropertyName("grossAmount")] double GrossAmount,
    [property: JsonPropertyName("feeAmount")] double FeeAmount,
    [property: JsonPropertyName("netAmount")] double NetAmount,
    [property: JsonPropertyName("currency")] string Currency,
    [property: JsonPropertyName("settledAtUtc")] DateTimeOffset SettledAtUtc);
