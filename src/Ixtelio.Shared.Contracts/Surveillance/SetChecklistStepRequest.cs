/*
 * Request body with optional "state" and "note" strings; either may be null.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record SetChecklistStepRequest(
    [property: JsonPropertyName("state")] string? State,
    [property: JsonPropertyName("note")]  string? Note);
