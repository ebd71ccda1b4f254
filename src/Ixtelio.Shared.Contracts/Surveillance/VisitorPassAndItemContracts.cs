/*
 * Immutable records define the JSON shapes for visitor-pass requests, issued enrollment and
 * invitation codes, and catalog items with their create-or-edit request. Each property's
 * JsonPropertyName fixes its wire name regardless of the serializer's naming policy.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Either bound of the validity window may be sent as null, and the record does not check that the
/// start comes before the end.
/// </summary>
public sealed record IssueVisitorPassRequest(
    [property: JsonPropertyName("visitorDisplayName")] string VisitorDisplayName,
    [property: JsonPropertyName("hostUserId")] Guid HostUserId,
    [property: JsonPropertyName("validFromUtc")] DateTimeOffset? ValidFromUtc,
    [property: JsonPropertyName("validUntilUtc")] DateTimeOffset? ValidUntilUtc);

public sealed record IssuedEnrollmentResponse(
    [property: JsonPropertyName("enrollmentId")] Guid EnrollmentId,
    [property: JsonPropertyName("endpointId")] Guid EndpointId,
    [property: JsonPropertyName("code")] string Code,
    [property: JsonPropertyName("expiresAtUtc")] DateTimeOffset ExpiresAtUtc);

public sealed record IssuedInvitationView(
    [property: JsonPropertyName("token")] string Token,
    [property: JsonPropertyName("expiresAtUtc")] DateTimeOffset ExpiresAtUtc);

/// <summary>
/// CreditPrice is a double, so a price may carry a fraction.
/// </summary>
public sealed record Item(
    [property: JsonPropertyName("key")] string Key,
    [property: JsonPropertyName("displayName")] string DisplayName,
    [property: JsonPropertyName("description")] string Description,
    [property: JsonPropertyName("creditPrice")] double CreditPrice,
    [property: JsonPropertyName("isActive")] bool IsActive,
    [property: JsonPropertyName("sortOrder")] int SortOrder);

/// <summary>
/// Unlike Item, this has no Key or IsActive but adds Tier and FeatureKey, and SortOrder may be
/// null.
/// </summary>
public sealed record ItemRequest(
    [property: JsonPropertyName("displayName")] string DisplayName,
    [property: JsonPropertyName("description")] string Description,
    [property: JsonPropertyName("tier")] string Tier,
    [property: JsonPropertyName("featureKey")] string FeatureKey,
    [property: JsonPropertyName("sortOrder")] int? SortOrder);
