/*
 * Immutable JSON contract holding a read-only list of layout kind strings.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record ViewerLayoutKindsResponse(
    [property: JsonPropertyName("kinds")] IReadOnlyList<string> Kinds);
