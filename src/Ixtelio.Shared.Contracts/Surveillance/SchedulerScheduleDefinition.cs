/*
 * Carries a schedule as a positional record that System.Text.Json reads and writes under the
 * camelCase names set on each property attribute.
 */
using System;
using System.Text.Json.Serialization;


namespace Ixtelio.Shared.Contracts.Surveillance;


/// <summary>
/// IntervalSeconds and the three DateTimeOffset values are nullable, so a payload may leave them
/// null; Kind is a plain long that the record passes on unchecked.
/// </summary>
public sealed record SchedulerScheduleDefinition(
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
