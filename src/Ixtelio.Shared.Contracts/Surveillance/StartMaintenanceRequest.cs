/*
 * Request record holding a reason and an optional end time, with no check that its offset is UTC.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record StartMaintenanceRequest(
    [property: JsonPropertyName("reason")] string Reason,
    [property: JsonPropertyName("endsAtUtc")] DateTimeOffset? EndsAtUtc);
