/*
 * Records carried as JSON bodies for schedule, approval and wall-display requests and responses,
 * with no logic of their own. The `property:` target puts each `JsonPropertyName` on the generated
 * property rather than the constructor parameter, so System.Text.Json uses these camelCase names.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record SaveWallDisplayRequest(
    [property: JsonPropertyName("name")] string Name);

public sealed record ScheduleOptionsResponse(
    [property: JsonPropertyName("kinds")] IReadOnlyList<string> Kinds,
    [property: JsonPropertyName("days")] IReadOnlyList<string> Days);

/// <summary>
/// The times stay strings, and nothing here checks their format or that a range's start precedes
/// its end.
/// </summary>
public sealed record ScheduleRequest(
    [property: JsonPropertyName("days")] IReadOnlyList<string> Days,
    [property: JsonPropertyName("fromTime")] string FromTime,
    [property: JsonPropertyName("toTime")] string ToTime,
    [property: JsonPropertyName("quietFromTime")] string QuietFromTime,
    [property: JsonPropertyName("quietToTime")] string QuietToTime);

/// <summary>
/// Days is one string here, not the request's list, and StartMinuteOfDay and DurationMinutes may be
/// null.
/// </summary>
public sealed record ScheduleResponse(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("endpointId")] Guid EndpointId,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("kind")] string Kind,
    [property: JsonPropertyName("isEnabled")] bool IsEnabled,
    [property: JsonPropertyName("days")] string Days,
    [property: JsonPropertyName("startMinuteOfDay")] int? StartMinuteOfDay,
    [property: JsonPropertyName("durationMinutes")] int? DurationMinutes);

/// <summary>
/// Decision is free text, and Note and Version may be omitted as null.
/// </summary>
public sealed record SchedulerApprovalRequest(
    [property: JsonPropertyName("decision")] string Decision,
    [property: JsonPropertyName("note")] string? Note,
    [property: JsonPropertyName("version")] string? Version);
