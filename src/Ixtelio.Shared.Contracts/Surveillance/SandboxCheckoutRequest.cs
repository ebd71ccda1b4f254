using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Žiadosť o demo checkout voči sandboxu.
/// </summary>
public sealed record SandboxCheckoutRequest(
    [property: JsonPropertyName("orderReference")] string OrderReference,
    [property: JsonPropertyName("amount")] double Amount,
    [property: JsonPropertyName("currency")] string Currency,
    [property: JsonPropertyName("credits")] double Credits,
    [property: JsonPropertyName("description")] string Description);
