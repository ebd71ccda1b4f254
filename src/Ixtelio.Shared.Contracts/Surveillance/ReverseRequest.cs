/*
 * Request body for a reversal, with an optional JSON "reason" that may be null.
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record ReverseRequest([property: System.Text.Json.Serialization.JsonPropertyName("reason")] string? Reason);
