using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Žiadosť o demo refund voči sandboxu k konkrétnej simulovanej platbe.
/// </summary>
public sealed record SandboxRefundRequest(
    [property: JsonPropertyName("orderReference")] string OrderReference,
    [property: JsonPropertyName("providerPaymentId")] string ProviderPaymentId,
    [property: JsonPropertyName("amount")] double Amount,
    [property: JsonPropertyName("currency")] string Currency,
    [property: JsonPropertyName("reason")] string Reason,
    [property: JsonPropertyName("idempotencyKey")] string IdempotencyKey);
