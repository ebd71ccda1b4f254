/*
 * Immutable request payloads for the surveillance API, each a positional record whose JSON names
 * are fixed by attributes on the generated properties, so System.Text.Json reads and writes these
 * exact camelCase keys whatever naming policy is configured. None of the records validate their
 * values.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// DurationSeconds and Priority are plain ints with no range checks here.
/// </summary>
public sealed record AcquireWallTakeoverRequest(
    [property: JsonPropertyName("scope")] string Scope,
    [property: JsonPropertyName("scopeId")] Guid ScopeId,
    [property: JsonPropertyName("layoutId")] Guid LayoutId,
    [property: JsonPropertyName("durationSeconds")] int DurationSeconds,
    [property: JsonPropertyName("priority")] int Priority,
    [property: JsonPropertyName("reason")] string Reason);

public sealed record AddAlertRuleRequest(
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("eventKinds")] string EventKinds);

/// <summary>
/// A missing or null occurredAtUtc deserializes to null.
/// </summary>
public sealed record AddIncidentActivityRequest(
    [property: JsonPropertyName("incidentId")] Guid IncidentId,
    [property: JsonPropertyName("summary")] string Summary,
    [property: JsonPropertyName("occurredAtUtc")] DateTimeOffset? OccurredAtUtc);

public sealed record AddInvestigationItemRequest(
    [property: JsonPropertyName("resourceKind")] string ResourceKind,
    [property: JsonPropertyName("resourceId")] Guid ResourceId,
    [property: JsonPropertyName("note")] string Note);

/// <summary>
/// observedAtUtc is non-nullable, so if the key is absent, constructor-based deserialization passes
/// default(DateTimeOffset) instead of failing.
/// </summary>
public sealed record AddPatrolObservationRequest(
    [property: JsonPropertyName("checkpointId")] Guid? CheckpointId,
    [property: JsonPropertyName("observationType")] string ObservationType,
    [property: JsonPropertyName("summary")] string Summary,
    [property: JsonPropertyName("severity")] string Severity,
    [property: JsonPropertyName("observedAtUtc")] DateTimeOffset ObservedAtUtc);

/// <summary>
/// Both timing fields are nullable, so either can be left out independently.
/// </summary>
public sealed record AddScheduleRequest(
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("kind")] string Kind,
    [property: JsonPropertyName("days")] string Days,
    [property: JsonPropertyName("startMinuteOfDay")] int? StartMinuteOfDay,
    [property: JsonPropertyName("durationMinutes")] int? DurationMinutes);
