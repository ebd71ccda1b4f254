namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

/// <summary>
/// Save a recording into the case folder as evidence, optionally under the incident given by
/// <see cref="IncidentId"/>.
/// </summary>
public sealed record AttachEvidenceRequest(
    [property: JsonPropertyName("recordingId")] Guid RecordingId,
    [property: JsonPropertyName("label")] string? Label,
    [property: JsonPropertyName("incidentId")] Guid? IncidentId = null);
