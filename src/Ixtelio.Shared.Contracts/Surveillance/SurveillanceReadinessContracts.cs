namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

/// <summary>One readiness fact: which dependency, whether it is ready, and the missing key.</summary>
public sealed record SurveillanceReadinessFact(
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("ready")] bool Ready,
    [property: JsonPropertyName("missingKey")] string MissingKey);

/// <summary>Surveillance readiness: the aggregate state and the per-dependency facts behind it.</summary>
public sealed record SurveillanceReadinessResponse(
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("facts")] IReadOnlyList<SurveillanceReadinessFact> Facts);
