/*
 * Immutable request body whose amount, direction and reason JSON fields bind to the record's
 * positional properties.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record AdjustRequest(
    [property: JsonPropertyName("amount")] double Amount,
    [property: JsonPropertyName("direction")] string Direction,
    [property: JsonPropertyName("reason")] string Reason);
