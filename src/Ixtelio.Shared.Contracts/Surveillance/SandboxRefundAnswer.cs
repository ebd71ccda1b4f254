using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Odpoveď sandboxu na demo refund požiadavku.
/// </summary>
public sealed record SandboxRefundAnswer(
    [property: JsonPropertyName("refundReference")] string RefundReference,
    [property: JsonPropertyName("status")] string Status);
