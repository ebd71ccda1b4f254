/*
 * Wraps a page of SearchHit rows together with a time window. Both ends of the window are
 * non-nullable, although the request may omit them.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record SearchResponse(
    DateTimeOffset FromUtc,
    DateTimeOffset ToUtc,
    PageResponseOfSearchHit Page)
{
    [JsonPropertyName("fromUtc")]
    public DateTimeOffset FromUtc { get; init; } = FromUtc;

    [JsonPropertyName("toUtc")]
    public DateTimeOffset ToUtc { get; init; } = ToUtc;

    [JsonPropertyName("page")]
    public PageResponseOfSearchHit Page { get; init; } = Page;
}
