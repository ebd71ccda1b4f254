/*
 * Request body carrying one note string, serialized under the JSON name note.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record AcknowledgeAlertRequest(
    [property: JsonPropertyName("note")] string Note);
