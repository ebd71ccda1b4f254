using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

// Recording-node HTTP DTOs the orchestrator's NodeClient consumes. Kept in the shared
// Contracts library for parity with `RecordingTaskDto` style; orchestrator and node MUST
// stay JSON-compatible.

/// <summary>
/// Body the orchestrator POSTs to `/v1/recording-node/recording-requests` to push the batch of
/// recordings the recorder should be capturing right now. Idempotent — the recorder replaces
/// any previous batch with the new one (orchestrator owns the full set; partial updates would
/// require a delta protocol that v1 doesn't have).
/// </summary>
public sealed record RecordingRequestsResponse(
    [property: JsonPropertyName("recordings")] IReadOnlyList<RequestedRecording> Recordings);

/// <summary>
/// Report body the recorder POSTs to the orchestrator's recording-report endpoint when a
/// capture finishes (Completed | Failed | Stopped). The orchestrator maps Outcome to
/// RecordingStateName via RecordingOutcomeVocabulary.TryParse.
/// </summary>
public sealed record RecordingReportRequestDto(
    [property: JsonPropertyName("outcome")] string Outcome,
    [property: JsonPropertyName("mediaBytes")] long MediaBytes,
    [property: JsonPropertyName("failureReason")] string? FailureReason);

/// <summary>
/// Orchestrator response body — the persisted MediaRecording shape (echoed back so the
/// recorder can confirm the EndedAtUtc the orchestrator stamped and the resolved state).
/// </summary>
public sealed record RecordingReportResponse(
    [property: JsonPropertyName("recordingId")] Guid RecordingId,
    [property: JsonPropertyName("endpointId")] Guid EndpointId,
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("mediaBytes")] long MediaBytes,
    [property: JsonPropertyName("failureReason")] string? FailureReason,
    [property: JsonPropertyName("endedAtUtc")] DateTimeOffset? EndedAtUtc);

/// <summary>
/// Recorder-node identity view. Mirrors the orchestrator-side MediaRecorderNode surface for
/// the dashboard Monitoring section.
/// </summary>
public sealed record RecorderNodeResult(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("nodeKey")] string NodeKey,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("capacityEndpoints")] int CapacityEndpoints,
    [property: JsonPropertyName("assignedEndpoints")] int AssignedEndpoints,
    [property: JsonPropertyName("isPrimary")] bool IsPrimary,
    [property: JsonPropertyName("isAlive")] bool IsAlive,
    [property: JsonPropertyName("lastSeenAtUtc")] DateTimeOffset? LastSeenAtUtc,
    [property: JsonPropertyName("lastFailureReason")] string? LastFailureReason);

/// <summary>
/// Recent recorder election summary.
/// </summary>
public sealed record RecorderElectionReport(
    [property: JsonPropertyName("kind")] long Kind,
    [property: JsonPropertyName("previousPrimaryKey")] string PreviousPrimaryKey,
    [property: JsonPropertyName("promotedNodeKey")] string PromotedNodeKey,
    [property: JsonPropertyName("reason")] string Reason);
