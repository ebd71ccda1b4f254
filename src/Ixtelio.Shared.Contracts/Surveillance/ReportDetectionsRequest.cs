/*
 * Request body that sends a batch of ReportedFindingRequest findings for one endpoint, tagged with
 * a model key and version.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Only ProviderKey and ObservedAtUtc are nullable.
/// </summary>
public sealed record ReportDetectionsRequest(
    [property: JsonPropertyName("endpointId")] Guid EndpointId,
    [property: JsonPropertyName("providerKey")] string? ProviderKey,
    [property: JsonPropertyName("modelKey")] string ModelKey,
    [property: JsonPropertyName("modelVersion")] string ModelVersion,
    [property: JsonPropertyName("observedAtUtc")] DateTimeOffset? ObservedAtUtc,
    [property: JsonPropertyName("findings")] IReadOnlyList<ReportedFindingRequest> Findings);
