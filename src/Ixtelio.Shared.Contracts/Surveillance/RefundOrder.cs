/*
 * An order shown for refund handling, with its amount, credits and payment time. It also says
 * whether a refund is allowed and carries any existing refund.
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

/// <summary>
/// Refusal and Refund are nullable, so an order may have no refusal text and no refund yet.
/// </summary>
public sealed record RefundOrder(
    [property: JsonPropertyName("orderId")] Guid OrderId,
    [property: JsonPropertyName("reference")] string Reference,
    [property: JsonPropertyName("buyerName")] string BuyerName,
    [property: JsonPropertyName("packageKey")] string PackageKey,
    [property: JsonPropertyName("amount")] double Amount,
    [property: JsonPropertyName("currency")] string Currency,
    [property: JsonPropertyName("credits")] double Credits,
    [property: JsonPropertyName("eligible")] bool Eligible,
    [property: JsonPropertyName("refusal")] string? Refusal,
    [property: JsonPropertyName("paidAtUtc")] DateTimeOffset PaidAtUtc,
    [property: JsonPropertyName("refund")] Refund? Refund);
