/*
 * JSON contract returning two plain string lists, serialized as "types" and "sections".
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record ReportKindsResponse(
    [property: JsonPropertyName("types")]
    IReadOnlyList<string> Types,
    [property: JsonPropertyName("sections")]
    IReadOnlyList<string> Sections);
