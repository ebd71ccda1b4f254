/*
 * Holds a schedule's kind, cron expression, optional interval and time zone, without run, start or
 * end times, under camelCase JSON names.
 */
using System.Text.Json.Serialization;


namespace Ixtelio.Shared.Contracts.Surveillance;


public sealed record SchedulerScheduleTemplate(
    [property: JsonPropertyName("kind")]
    long Kind,

    [property: JsonPropertyName("cronExpression")]
    string CronExpression,

    [property: JsonPropertyName("intervalSeconds")]
    int? IntervalSeconds,

    [property: JsonPropertyName("timeZone")]
    string TimeZone);
