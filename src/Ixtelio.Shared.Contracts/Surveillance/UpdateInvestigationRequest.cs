/*
 * Record carrying a new name and description for an investigation, bound to camelCase JSON keys.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record UpdateInvestigationRequest(
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("description")] string Description);
