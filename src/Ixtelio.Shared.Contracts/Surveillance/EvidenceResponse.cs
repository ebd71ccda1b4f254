using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// The wire shape of a stored evidence item and its metadata. IncidentId, ReleasedAtUtc, ReleasedTo and
/// CustodyIsIntact may be null.
/// </summary>
public sealed record EvidenceResponse(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("recordingId")] Guid RecordingId,
    [property: JsonPropertyName("incidentId")] Guid? IncidentId,
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("capturedAtUtc")] DateTimeOffset CapturedAtUtc,
    [property: JsonPropertyName("capturedBy")] string CapturedBy,
    [property: JsonPropertyName("label")] string Label,
    [property: JsonPropertyName("releasedAtUtc")] DateTimeOffset? ReleasedAtUtc,
    [property: JsonPropertyName("releasedTo")] string? ReleasedTo,
    [property: JsonPropertyName("custodyIsIntact")] bool? CustodyIsIntact);
