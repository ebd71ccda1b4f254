/*
 * Mirrors SchedulerScheduleDefinition property for property, with the same seven JSON names, but
 * as a separate record type.
 */
using System;
using System.Text.Json.Serialization;


namespace Ixtelio.Shared.Contracts.Surveillance;


/// <summary>
/// Record equality also compares the runtime type, so a view never equals a definition that holds
/// the same values, and converting needs an explicit copy of each property.
/// </summary>
public sealed record SchedulerScheduleView(
    [property: JsonPropertyName("kind")]
    long Kind,

    [property: JsonPropertyName("cronExpression")]
    string CronExpression,

    [property: JsonPropertyName("intervalSeconds")]
    int? IntervalSeconds,

    [property: JsonPropertyName("runAtUtc")]
    DateTimeOffset? RunAtUtc,

    [property: JsonPropertyName("timeZone")]
    string TimeZone,

    [property: JsonPropertyName("startAtUtc")]
    DateTimeOffset? StartAtUtc,

    [property: JsonPropertyName("endAtUtc")]
    DateTimeOffset? EndAtUtc);
