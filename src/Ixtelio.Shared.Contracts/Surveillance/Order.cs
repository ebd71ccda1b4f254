using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// A purchase order placed by a buyer.
/// </summary>
/// <param name="Id">Order identifier.</param>
/// <param name="Reference">Order reference.</param>
/// <param name="BuyerUserId">Buyer account identifier.</param>
/// <param name="Status">Order status.</param>
/// <param name="Kind">Purchasable item kind.</param>
/// <param name="PackageKey">Package key, when Kind is package.</param>
/// <param name="Amount">Monetary amount charged.</param>
/// <param name="Currency">Currency code.</param>
/// <param name="Credits">Credits granted by the order.</param>
/// <param name="CheckoutUrl">Hosted checkout URL.</param>
/// <param name="CheckoutExpiresAtUtc">Hosted checkout expiry time.</param>
/// <param name="ProviderPaymentId">Provider payment identifier.</param>
/// <param name="PaidAtUtc">Time when payment was confirmed.</param>
/// <param name="CompletedAtUtc">Time when the order was completed.</param>
/// <param name="GrantedEntryId">Identifier of the granted entry.</param>
/// <param name="RepairedAtUtc">Time when the order was repaired.</param>
/// <param name="CreatedAtUtc">Creation time.</param>
public sealed record Order(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("reference")] string Reference,
    [property: JsonPropertyName("buyerUserId")] Guid BuyerUserId,
    [property: JsonPropertyName("status")] string Status,
    [property: JsonPropertyName("kind")] string Kind,
    [property: JsonPropertyName("packageKey")] string PackageKey,
    [property: JsonPropertyName("amount")] double Amount,
    [property: JsonPropertyName("currency")] string Currency,
    [property: JsonPropertyName("credits")] double Credits,
    [property: JsonPropertyName("checkoutUrl")] string CheckoutUrl,
    [property: JsonPropertyName("checkoutExpiresAtUtc")] DateTimeOffset? CheckoutExpiresAtUtc,
    [property: JsonPropertyName("providerPaymentId")] string ProviderPaymentId,
    [property: JsonPropertyName("paidAtUtc")] DateTimeOffset? PaidAtUtc,
    [property: JsonPropertyName("completedAtUtc")] DateTimeOffset? CompletedAtUtc,
    [property: JsonPropertyName("grantedEntryId")] Guid? GrantedEntryId,
    [property: JsonPropertyName("repairedAtUtc")] DateTimeOffset? RepairedAtUtc,
    [property: JsonPropertyName("createdAtUtc")] DateTimeOffset CreatedAtUtc);
