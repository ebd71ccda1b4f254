/*
 * Immutable response records for surveillance access: logged access events, per-endpoint access
 * grants with permission flags, validity and revocation details, and user id and email pairs. Each
 * property carries an explicit JSON name, so the wire names stay fixed whatever naming policy the
 * serializer is given.
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

/// <summary>
/// EventType and Decision are free strings rather than enums, so any value the producer sends
/// passes through unchecked.
/// </summary>
public sealed record AccessEventResult(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("accessPointId")] Guid AccessPointId,
    [property: JsonPropertyName("eventType")] string EventType,
    [property: JsonPropertyName("subjectReference")] string SubjectReference,
    [property: JsonPropertyName("decision")] string Decision,
    [property: JsonPropertyName("occurredAtUtc")] DateTimeOffset OccurredAtUtc,
    [property: JsonPropertyName("relatedEventId")] Guid? RelatedEventId);

/// <summary>
/// IsInForce is a stored flag, not computed from the validity window or revocation fields, so all
/// of them must be set together.
/// </summary>
public sealed record AccessGrantResult(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("endpointId")] Guid EndpointId,
    [property: JsonPropertyName("granteeUserId")] Guid GranteeUserId,
    [property: JsonPropertyName("granteeEmail")] string? GranteeEmail,
    [property: JsonPropertyName("granteeRoles")] IReadOnlyList<string> GranteeRoles,
    [property: JsonPropertyName("canViewLive")] bool CanViewLive,
    [property: JsonPropertyName("canTalk")] bool CanTalk,
    [property: JsonPropertyName("canViewRecordings")] bool CanViewRecordings,
    [property: JsonPropertyName("canRecord")] bool CanRecord,
    [property: JsonPropertyName("canControlDevice")] bool CanControlDevice,
    [property: JsonPropertyName("canManagePrivacy")] bool CanManagePrivacy,
    [property: JsonPropertyName("validFromUtc")] DateTimeOffset ValidFromUtc,
    [property: JsonPropertyName("validUntilUtc")] DateTimeOffset? ValidUntilUtc,
    [property: JsonPropertyName("isInForce")] bool IsInForce,
    [property: JsonPropertyName("revokedAtUtc")] DateTimeOffset? RevokedAtUtc,
    [property: JsonPropertyName("revocationReason")] string? RevocationReason,
    [property: JsonPropertyName("revokedByUserId")] Guid? RevokedByUserId);

/// <summary>
/// Unlike GranteeEmail in the grant record, Email here is declared non-nullable.
/// </summary>
public sealed record AccessGrantUserOptionResponse(
    [property: JsonPropertyName("userId")] Guid UserId,
    [property: JsonPropertyName("email")] string Email);
