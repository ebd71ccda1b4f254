/*
 * Defines one client-reported diagnostic entry and the counts returned for an ingested batch, with
 * each property bound to a camelCase JSON name.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Timestamp, correlation id, fingerprint and extra fields are declared nullable and may arrive as
/// null.
/// </summary>
public sealed record ClientDiagnosticEvent(
    [property: JsonPropertyName("category")] string Category,
    [property: JsonPropertyName("level")] string Level,
    [property: JsonPropertyName("message")] string Message,
    [property: JsonPropertyName("occurredAtUtc")] DateTimeOffset? OccurredAtUtc,
    [property: JsonPropertyName("correlationId")] string? CorrelationId,
    [property: JsonPropertyName("fingerprint")] string? Fingerprint,
    [property: JsonPropertyName("fields")] IReadOnlyDictionary<string, string>? Fields);

/// <summary>
/// Reports how many events of a batch were accepted and how many were refused.
/// </summary>
public sealed record ClientDiagnosticIngestResult([property: JsonPropertyName("accepted")] int Accepted, [property: JsonPropertyName("refused")] int Refused);
