/*
 * Declares immutable request and response records exchanged as JSON; each positional parameter
 * becomes a property whose wire name is fixed by JsonPropertyName, so renaming a C# member leaves
 * the JSON unchanged, while changing an attribute string changes the JSON shape callers see.
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

/// <summary>
/// Serialized as an object holding one "prices" array; each element takes its shape from
/// PriceEntry.
/// </summary>
public sealed record PricesRequest(
    [property: JsonPropertyName("prices")] IReadOnlyList<PriceEntry> Prices);

public sealed record PrivacyMaskEffectsResponse(
    [property: JsonPropertyName("effects")] IReadOnlyList<string> Effects);

/// <summary>
/// Region and Effect are plain strings, so the record itself enforces no format or allowed value.
/// </summary>
public sealed record PrivacyMaskResponse(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("endpointId")] Guid EndpointId,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("region")] string Region,
    [property: JsonPropertyName("effect")] string Effect,
    [property: JsonPropertyName("isEnabled")] bool IsEnabled);

public sealed record ProduceExportRequest(
    [property: JsonPropertyName("evidenceIds")] IReadOnlyList<Guid> EvidenceIds);

/// <summary>
/// The release refers to a committed upload by its Guid rather than carrying artifact bytes.
/// </summary>
public sealed record PublishReleaseRequest(
    [property: JsonPropertyName("platform")] string Platform,
    [property: JsonPropertyName("version")] string Version,
    [property: JsonPropertyName("channel")] string Channel,
    [property: JsonPropertyName("committedUploadId")] Guid CommittedUploadId,
    [property: JsonPropertyName("minimumSupportedVersion")] string MinimumSupportedVersion,
    [property: JsonPropertyName("releaseNotes")] string ReleaseNotes);

/// <summary>
/// PublishedAtUtc is a DateTimeOffset, so its JSON text includes an offset.
/// </summary>
public sealed record PublishedAgentRelease(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("platform")] string Platform,
    [property: JsonPropertyName("version")] string Version,
    [property: JsonPropertyName("channel")] string Channel,
    [property: JsonPropertyName("artifactSha256")] string ArtifactSha256,
    [property: JsonPropertyName("signingKeyId")] string SigningKeyId,
    [property: JsonPropertyName("isActive")] bool IsActive,
    [property: JsonPropertyName("publishedAtUtc")] DateTimeOffset PublishedAtUtc,
    [property: JsonPropertyName("minimumSupportedVersion")] string MinimumSupportedVersion,
    [property: JsonPropertyName("releaseNotes")] string ReleaseNotes);
