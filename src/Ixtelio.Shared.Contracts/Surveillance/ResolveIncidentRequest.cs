/*
 * Single-field request record whose Resolution string serializes as the JSON property resolution.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record ResolveIncidentRequest(
    [property: JsonPropertyName("resolution")] string Resolution);
