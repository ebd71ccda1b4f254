/*
 * The body of a refund request, carrying only an optional reason.
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

public sealed record RefundRequest([property: JsonPropertyName("reason")] string? Reason);
