/*
 * Groups the surveillance reads into records and adds helpers that the views share.
 * NotificationsRead loads preferences, then rules, then deliveries, and turns a failed part into
 * display text. NativeState maps a state name to a localized label and a tone. NativeRowAction
 * checks an action id's prefix before a row action can fire.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Ixtelio.Desktop.Foundation;
using Ixtelio.Desktop.Kit;
using Ixtelio.Shared.Contracts.Surveillance;

namespace Ixtelio.Surveillance.Desktop;

public sealed record AlarmsOverview(
    IReadOnlyList<AlarmEventResult> Alarms,
    IReadOnlyList<MusterLines> Musters);

public sealed record MusterLines(
    MusterSummaryResult Session,
    IReadOnlyList<MusterEntryResult> Lines);

public sealed record AccessOverview(
    IReadOnlyList<AccessPointResult> Points,
    IReadOnlyList<AccessEventResult> Events);

public sealed record NasOverview(NasStatusView Status, NasRecordingPage Recordings);

/// <summary>
/// Rules and deliveries stay wrapped in their results, so one failing part can show its own error
/// while the rest of the overview still renders.
/// </summary>
public sealed record NotificationsOverview(
    NotificationPreferencesView Preferences,
    ApiResult<IReadOnlyList<NotificationRuleView>> Rules,
    ApiResult<IReadOnlyList<NotificationDeliveryView>> Deliveries);

public static class NotificationsRead
{
    /// <summary>
    /// The three reads run one after another, not in parallel. Only a preferences failure ends the
    /// load; the rule and delivery results are kept as they come, success or failure.
    /// </summary>
    public static async Task<(NotificationsOverview? Overview, ApiFailure? Failure)> LoadAsync(
        Func<CancellationToken, Task<ApiResult<NotificationPreferencesView>>> preferences,
        Func<CancellationToken, Task<ApiResult<IReadOnlyList<NotificationRuleView>>>> rules,
        Func<CancellationToken, Task<ApiResult<IReadOnlyList<NotificationDeliveryView>>>> deliveries,
        CancellationToken cancellationToken)
    {
        var person = await preferences(cancellationToken);
        if (!person.Succeeded) return (null, person.Failure!);
        var ruleRows = await rules(cancellationToken);
        var delivered = await deliveries(cancellationToken);
        return (new NotificationsOverview(person.Value!, ruleRows, delivered), null);
    }

    /// <summary>
    /// An Unauthorized failure with a blank message returns the caller's denied text. Malformed and
    /// body-stream failures always use fixed strings and ignore the message. Other kinds show the
    /// message, or the body error text if it is blank.
    /// </summary>
    public static string PartFailure(ApiFailure failure, string denied, IIxtelioStrings strings) =>
        failure.Kind switch
        {
            ApiFailureKind.Unauthorized => string.IsNullOrWhiteSpace(failure.Message) ? denied : failure.Message,
            ApiFailureKind.Malformed => strings.Get("local_read_malformed"),
            ApiFailureKind.BodyStreamFailure => strings.Get("state_error_body"),
            _ => string.IsNullOrWhiteSpace(failure.Message) ? strings.Get("state_error_body") : failure.Message,
        };
}

internal static class NativeState
{
    /// <summary>
    /// The match is case-sensitive, so "open" gives null. A listed state builds its key by
    /// lowercasing, for example "Unaccounted" becomes local_state_unaccounted.
    /// </summary>
    public static string? Label(IIxtelioStrings strings, string state) => state switch
    {
        "Open" or "Info" or "High" or "Closed" or "Active" or "Exempt" or "Denied" or "Completed"
            or "Cancelled" or "Accounted" or "Scheduled" or "Unaccounted" or "Quarantined"
            or "Acknowledged" or "Resolved" or "Critical" or "Granted" or "Warning" or "Trusted"
            or "Revoked"
            => strings.Get($"local_state_{state.ToLowerInvariant()}"),
        _ => null,
    };

    /// <summary>
    /// States not listed here, including the labelled "Info" and "Scheduled", fall back to the Info
    /// tone.
    /// </summary>
    public static IxtelioTone Tone(string state) => state switch
    {
        "Closed" or "Completed" or "Accounted" or "Resolved" or "Granted" or "Trusted" or "Acknowledged"
            => IxtelioTone.Ok,
        "Exempt" or "Denied" or "Cancelled" or "Critical" or "Revoked" => IxtelioTone.Bad,
        "Active" or "Warning" or "Open" or "High" or "Unaccounted" or "Quarantined" => IxtelioTone.Warn,
        _ => IxtelioTone.Info,
    };
}

public static class NativeRowAction
{
    /// <summary>
    /// The prefix check is ordinal and case-sensitive, so "ack:7" is accepted and "Ack:7" is not. A
    /// bare "run:" also passes, and null always gives false.
    /// </summary>
    public static bool CanActivate(string? actionId) =>
        actionId is not null && (actionId.StartsWith("ack:", StringComparison.Ordinal)
            || actionId.StartsWith("resolve:", StringComparison.Ordinal)
            || actionId.StartsWith("run:", StringComparison.Ordinal));
}
