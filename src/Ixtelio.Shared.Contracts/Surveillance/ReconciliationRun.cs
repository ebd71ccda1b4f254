using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Wire-level summary of one reconciliation session against an external provider.
/// Timestamps are in UTC.
/// </summary>
public sealed record ReconciliationRun(
    [property: JsonPropertyName("id")] System.Guid Id,
    [property: JsonPropertyName("providerKey")] string ProviderKey,
    [property: JsonPropertyName("windowFromUtc")] System.DateTimeOffset WindowFromUtc,
    [property: JsonPropertyName("windowToUtc")] System.DateTimeOffset WindowToUtc,
    [property: JsonPropertyName("checkedCount")] int CheckedCount,
    [property: JsonPropertyName("matchedCount")] int MatchedCount,
    [property: JsonPropertyName("mismatchedCount")] int MismatchedCount,
    [property: JsonPropertyName("status")] string Status,
    [property: JsonPropertyName("ranByUserId")] System.Guid RanByUserId,
    [property: JsonPropertyName("startedAtUtc")] System.DateTimeOffset StartedAtUtc,
    [property: JsonPropertyName("completedAtUtc")] System.DateTimeOffset? CompletedAtUtc,
    [property: JsonPropertyName("failureReason")] string? FailureReason);
