/*
 * Carries the outcome of an alert workflow step as a JSON payload: the alert's id, its current
 * state, the states it may move to next, and optional audit fields for each stage it has passed.
 * Every stage field is nullable and defaults to null, so a caller builds a result from the first
 * three values and adds only the stages that have happened.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// State and NextStates are free strings with no enum check here. Acknowledgement keeps only a
/// timestamp, while the other stages also record a user.
/// </summary>
public sealed record AlertWorkflowResult(
    [property: JsonPropertyName("alertId")] Guid AlertId,
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("nextStates")] IReadOnlyList<string> NextStates,
    [property: JsonPropertyName("viewedAtUtc")] DateTimeOffset? ViewedAtUtc = null,
    [property: JsonPropertyName("viewedByUserId")] Guid? ViewedByUserId = null,
    [property: JsonPropertyName("acknowledgedAtUtc")] DateTimeOffset? AcknowledgedAtUtc = null,
    [property: JsonPropertyName("verifiedAtUtc")] DateTimeOffset? VerifiedAtUtc = null,
    [property: JsonPropertyName("verifiedByUserId")] Guid? VerifiedByUserId = null,
    [property: JsonPropertyName("verificationNote")] string? VerificationNote = null,
    [property: JsonPropertyName("falseAlarmReason")] string? FalseAlarmReason = null,
    [property: JsonPropertyName("assignedAtUtc")] DateTimeOffset? AssignedAtUtc = null,
    [property: JsonPropertyName("assignedByUserId")] Guid? AssignedByUserId = null,
    [property: JsonPropertyName("assignedToUserId")] Guid? AssignedToUserId = null,
    [property: JsonPropertyName("resolvedAtUtc")] DateTimeOffset? ResolvedAtUtc = null,
    [property: JsonPropertyName("resolvedByUserId")] Guid? ResolvedByUserId = null,
    [property: JsonPropertyName("resolution")] string? Resolution = null,
    [property: JsonPropertyName("reviewedAtUtc")] DateTimeOffset? ReviewedAtUtc = null,
    [property: JsonPropertyName("reviewedByUserId")] Guid? ReviewedByUserId = null,
    [property: JsonPropertyName("reviewNote")] string? ReviewNote = null);
