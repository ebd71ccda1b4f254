/*
 * Sandbox checkout details: a reference string, a checkout URL and an expiry as a DateTimeOffset,
 * all declared non-nullable.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record SandboxCheckoutAnswer(
    [property: JsonPropertyName("checkoutReference")] string CheckoutReference,
    [property: JsonPropertyName("checkoutUrl")] string CheckoutUrl,
    [property: JsonPropertyName("expiresAtUtc")] DateTimeOffset ExpiresAtUtc);
