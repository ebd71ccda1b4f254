/*
 * Immutable record describing a newly created visitor pass, which System.Text.Json reads and
 * writes under the camelCase names set by each JsonPropertyName attribute.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// The secret is carried as a plain string field, and validity is a pair of offset-aware
/// timestamps.
/// </summary>
public sealed record CreatedVisitorPassResult(
    [property: JsonPropertyName("id")]                Guid          Id,
    [property: JsonPropertyName("visitorDisplayName")] string       VisitorDisplayName,
    [property: JsonPropertyName("hostUserId")]        Guid          HostUserId,
    [property: JsonPropertyName("secret")]            string        Secret,
    [property: JsonPropertyName("state")]             string        State,
    [property: JsonPropertyName("validFromUtc")]      DateTimeOffset ValidFromUtc,
    [property: JsonPropertyName("validUntilUtc")]     DateTimeOffset ValidUntilUtc);
