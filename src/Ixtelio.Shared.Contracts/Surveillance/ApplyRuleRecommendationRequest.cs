/*
 * Immutable JSON request carrying an approval flag and a reason under fixed camelCase names.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record ApplyRuleRecommendationRequest(
    [property: JsonPropertyName("approved")] bool Approved,
    [property: JsonPropertyName("reason")] string Reason);
