/*
 * Carries one search result as an immutable record with fixed camelCase JSON names. Unlike the
 * request, none of its members is nullable.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Kind and State are plain strings, so this type does not limit them to any set of values.
/// </summary>
public sealed record SearchHit(
    string Kind,
    Guid Id,
    Guid EndpointId,
    string EndpointName,
    DateTimeOffset OccurredAtUtc,
    string Title,
    string Subtitle,
    string State)
{
    [JsonPropertyName("kind")]
    public string Kind { get; init; } = Kind;

    [JsonPropertyName("id")]
    public Guid Id { get; init; } = Id;

    [JsonPropertyName("endpointId")]
    public Guid EndpointId { get; init; } = EndpointId;

    [JsonPropertyName("endpointName")]
    public string EndpointName { get; init; } = EndpointName;

    [JsonPropertyName("occurredAtUtc")]
    public DateTimeOffset OccurredAtUtc { get; init; } = OccurredAtUtc;

    [JsonPropertyName("title")]
    public string Title { get; init; } = Title;

    [JsonPropertyName("subtitle")]
    public string Subtitle { get; init; } = Subtitle;

    [JsonPropertyName("state")]
    public string State { get; init; } = State;
}
