/*
 * Immutable JSON contract grouping one endpoint's detection findings with the provider, model key,
 * model version and observation time that apply to the whole list.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Each property is bound to an explicit camelCase JSON name.
/// </summary>
public sealed record ReportDetectionsResponse(
    [property: JsonPropertyName("endpointId")]
    Guid EndpointId,
    [property: JsonPropertyName("providerKey")]
    string ProviderKey,
    [property: JsonPropertyName("modelKey")]
    string ModelKey,
    [property: JsonPropertyName("modelVersion")]
    string ModelVersion,
    [property: JsonPropertyName("observedAtUtc")]
    DateTimeOffset ObservedAtUtc,
    [property: JsonPropertyName("findings")]
    IReadOnlyList<ReportedDetectionResponse> Findings);
