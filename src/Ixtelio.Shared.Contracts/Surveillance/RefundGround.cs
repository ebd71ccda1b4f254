/*
 * A refund ground: its value paired with a readable description, serialized to JSON.
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

public sealed record RefundGround(
    [property: JsonPropertyName("value")] string Value,
    [property: JsonPropertyName("description")] string Description);
