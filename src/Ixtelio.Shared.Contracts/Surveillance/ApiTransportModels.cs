/*
 * Immutable records that carry incidents and integrations as JSON; each property has a fixed
 * camelCase wire name, so renaming a C# property leaves the JSON unchanged, while editing a
 * JsonPropertyName string changes the contract.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// The property: target places JsonPropertyName on the generated property, where System.Text.Json
/// reads it, not only on the constructor parameter.
/// </summary>
public sealed record IncidentResponse(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("endpointId")] Guid EndpointId,
    [property: JsonPropertyName("eventId")] Guid EventId,
    [property: JsonPropertyName("playbookId")] Guid? PlaybookId,
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("title")] string Title,
    [property: JsonPropertyName("openedAtUtc")] DateTimeOffset OpenedAtUtc,
    [property: JsonPropertyName("investigatingAtUtc")] DateTimeOffset? InvestigatingAtUtc,
    [property: JsonPropertyName("resolution")] string? Resolution,
    [property: JsonPropertyName("resolvedAtUtc")] DateTimeOffset? ResolvedAtUtc);

/// <summary>
/// EventKinds is one string here, unlike the Kinds lists below.
/// </summary>
public sealed record IntegrationResult(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("key")] string Key,
    [property: JsonPropertyName("kind")] string Kind,
    [property: JsonPropertyName("targetUrl")] string TargetUrl,
    [property: JsonPropertyName("eventKinds")] string EventKinds,
    [property: JsonPropertyName("isEnabled")] bool IsEnabled,
    [property: JsonPropertyName("health")] string Health);

public sealed record IntegrationDispatchResponse(
    [property: JsonPropertyName("processed")] int Processed);

public sealed record IntegrationKindsResponse(
    [property: JsonPropertyName("kinds")] IReadOnlyList<string> Kinds);

/// <summary>
/// All is a single string beside the Kinds list.
/// </summary>
public sealed record IntegrationEventKindsResponse(
    [property: JsonPropertyName("kinds")] IReadOnlyList<string> Kinds,
    [property: JsonPropertyName("all")] string All);
