/*
 * Request to redeem a visitor pass: only the secret is required, and an omitted time or reader
 * stays null.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record RedeemVisitorPassRequest(
    [property: JsonPropertyName("passSecret")] string PassSecret,
    [property: JsonPropertyName("occurredAtUtc")] DateTimeOffset? OccurredAtUtc = null,
    [property: JsonPropertyName("readerId")] Guid? ReaderId = null);
