// Stand-in for the surveillance host (a server this project does not have): investigations,
// physical access, alarms and mustering, zones, analytics, storage, notifications, places,
// reports and patrols. Muster counts and report figures are worked out from the state on read.
using Ixtelio.Shared.Contracts.Surveillance;
using static Ixtelio.Surveillance.Stub.StubHost;

namespace Ixtelio.Surveillance.Stub;

internal static class SiteRoutes
{
    private const string ManageNotifications = "notifications.manage";

    public static void Map(RouteGroupBuilder api, IEndpointRouteBuilder root, StubState s)
    {
        api.MapGet("/investigations", () => { lock (s) return Ok(s.Investigations.Select(Counted).Select(i => i.Investigation).ToList()); });

        api.MapGet("/investigations/{investigationId}", (string investigationId) =>
        {
            lock (s)
            {
                var found = TryId(investigationId, out var id) ? s.Investigations.FirstOrDefault(i => i.Investigation.Id == id) : null;
                return found is null ? Missing("investigation") : Ok(Counted(found));
            }
        });

        api.MapGet("/physical-access/access-points", (HttpRequest request) => { lock (s) return Paged(request, s.AccessPoints.ToList()); });

        api.MapGet("/physical-access/access-events", (HttpRequest request) =>
        {
            lock (s) return Paged(request, s.AccessEvents.OrderByDescending(e => e.OccurredAtUtc).ToList());
        });

        api.MapGet("/alarms-and-mustering/alarm-events", (HttpRequest request) =>
        {
            lock (s) return Paged(request, s.AlarmEvents.OrderByDescending(e => e.OccurredAtUtc).ToList());
        });

        api.MapPost("/alarms-and-mustering/alarm-events/{alarmEventId}/acknowledge", (HttpContext context, string alarmEventId, AcknowledgeAlarmEventRequest body) =>
        {
            lock (s)
            {
                var index = TryId(alarmEventId, out var id) ? s.AlarmEvents.FindIndex(e => e.Id == id) : -1;
                if (index < 0)
                    return Missing("alarm-event");
                if (body.Status != "Acknowledged")
                    return Refuse(400, "alarm.status-unknown", "An alarm can only be set to Acknowledged here.");
                if (s.AlarmEvents[index].State != "Open")
                    return Refuse(409, "alarm.not-open", "Only an open alarm can be acknowledged.");
                s.AlarmEvents[index] = s.AlarmEvents[index] with
                {
                    State = "Acknowledged", AcknowledgedAtUtc = DateTimeOffset.UtcNow, AcknowledgedByUserId = Me(context).Id,
                };
                return Ok(s.AlarmEvents[index]);
            }
        });

        api.MapGet("/alarms-and-mustering/muster-sessions", (HttpRequest request) =>
        {
            lock (s) return Paged(request, s.MusterSessions.Select(m => Counted(s, m)).OrderByDescending(m => m.StartedAtUtc).ToList());
        });

        api.MapGet("/alarms-and-mustering/muster-sessions/{musterSessionId}/entries", (HttpRequest request, string musterSessionId) =>
        {
            lock (s)
            {
                var session = TryId(musterSessionId, out var id) ? s.MusterSessions.FirstOrDefault(m => m.Id == id) : null;
                return session is null
                    ? Missing("muster-session")
                    : Paged(request, s.MusterEntries.Where(e => e.MusterSessionId == session.Id).OrderBy(e => e.SubjectName).ToList());
            }
        });

        api.MapPut("/alarms-and-mustering/muster-sessions/{musterSessionId}/entries", (string musterSessionId, AccountMusterEntryRequest body) =>
        {
            lock (s)
            {
                var session = TryId(musterSessionId, out var id) ? s.MusterSessions.FirstOrDefault(m => m.Id == id) : null;
                if (session is null)
                    return Missing("muster-session");
                if (body.CardholderId is null && body.SubjectUserId is null)
                    return Refuse(400, "muster.subject-required", "Say who is being accounted for.");
                if (body.AccountingState is not ("Accounted" or "Unaccounted" or "Exempt"))
                    return Refuse(400, "muster.state-unknown", "The state is Accounted, Unaccounted or Exempt.");
                if (session.Status != "Active")
                    return Refuse(409, "muster.session-closed", "This muster session has ended.");
                var index = s.MusterEntries.FindIndex(e => e.MusterSessionId == session.Id
                    && ((body.CardholderId is { } card && e.CardholderId == card) || (body.SubjectUserId is { } user && e.SubjectUserId == user)));
                if (index < 0)
                    return Missing("muster-entry");
                s.MusterEntries[index] = s.MusterEntries[index] with
                {
                    State = body.AccountingState,
                    AccountedAtUtc = body.AccountingState == "Accounted" ? body.AccountedAtUtc ?? DateTimeOffset.UtcNow : null,
                    LastReaderId = body.LastReaderId ?? s.MusterEntries[index].LastReaderId,
                    Source = body.Source ?? "Manual",
                };
                return Ok(s.MusterEntries[index]);
            }
        });

        api.MapGet("/alarms-and-mustering/alarm-zones", (HttpRequest request) => { lock (s) return Paged(request, s.AlarmZones.ToList()); });

        api.MapGet("/analytics/business/kinds", () => { lock (s) return Ok(new BusinessAnalyticsKindsResponse(s.Analytics.Select(a => a.Kind).ToList())); });

        api.MapGet("/analytics/business", (string? kind) =>
        {
            lock (s)
            {
                if (string.IsNullOrWhiteSpace(kind))
                    return Refuse(400, "analytics.kind-required", "Say which kind of analytics to read.");
                var found = s.Analytics.FirstOrDefault(a => a.Kind == kind);
                return found is null ? Missing("analytics-kind") : Ok(found);
            }
        });

        api.MapGet("/analytics/rules", () => { lock (s) return Ok(s.AnalyticsRules.ToList()); });

        api.MapGet("/nas/status", () => { lock (s) return Ok(s.NasStatus); });

        api.MapGet("/nas/recordings", (HttpRequest request) =>
        {
            lock (s)
            {
                var take = int.TryParse(request.Query["take"], out var asked) ? asked : 50;
                var skip = int.TryParse(request.Query["skip"], out var skipped) ? skipped : 0;
                var all = s.NasRecordings.OrderByDescending(r => r.RecordedAtUtc).ToList();
                var page = all.Skip(skip).Take(take).ToList();
                return Ok(new NasRecordingPage(page, skip + page.Count < all.Count, take, skip, all.Count));
            }
        });

        root.MapGet("/api/v1/notifications/preferences", () => { lock (s) return Ok(s.NotificationPreferences); });

        api.MapGet("/notification-rules", (HttpContext context) =>
        {
            lock (s) return Me(context).Has(ManageNotifications) ? Paged(context.Request, s.NotificationRules.ToList()) : Forbidden("notifications.manage-forbidden");
        });

        api.MapGet("/notification-deliveries", (HttpContext context) =>
        {
            lock (s)
                return Me(context).Has(ManageNotifications)
                    ? Paged(context.Request, s.NotificationDeliveries.OrderByDescending(d => d.CreatedAtUtc).ToList())
                    : Forbidden("notifications.manage-forbidden");
        });

        api.MapGet("/locations", () => { lock (s) return Ok(s.Places.ToList()); });

        api.MapGet("/reports", () => { lock (s) return Ok(s.Reports.ToList()); });

        api.MapGet("/report-runs", (HttpContext context) =>
        {
            lock (s)
            {
                var me = Me(context);
                return Paged(context.Request, s.ReportRuns.Where(r => r.RanByUserId == me.Id).OrderByDescending(r => r.RanAtUtc).ToList());
            }
        });

        api.MapPost("/report-runs", (HttpContext context, RunReportRequest body) =>
        {
            lock (s)
            {
                var report = s.Reports.FirstOrDefault(r => r.Id == body.ReportDefinitionId);
                if (report is null)
                    return Missing("report");
                if (!report.IsEnabled)
                    return Refuse(409, "report.disabled", "This report is switched off.");
                var me = Me(context);
                var to = DateTimeOffset.UtcNow;
                var from = to.AddDays(-report.WindowDays);
                bool In(DateTimeOffset? moment) => moment >= from && moment <= to;
                var sections = report.Sections.Select(section => new ReportSectionCount(section, section switch
                {
                    "events" => s.Events.Count(e => In(e.RaisedAtUtc)),
                    "alarms" => s.AlarmEvents.Count(e => In(e.OccurredAtUtc)),
                    "recordings" => s.Recordings.Count(r => In(r.StartedAtUtc)),
                    "access" => s.AccessEvents.Count(e => In(e.OccurredAtUtc)),
                    _ => 0,
                })).ToList();
                var run = new ReportRunResult(Guid.NewGuid(), report.Id, report.Name, to, me.Id, me.Email, from, to, sections);
                s.ReportRuns.Add(run);
                return Ok(run);
            }
        });

        api.MapGet("/patrol/runs", (HttpRequest request) =>
        {
            lock (s) return Paged(request, s.PatrolRuns.OrderByDescending(r => r.ScheduledAtUtc).ToList());
        });
    }

    private static InvestigationDetailResponse Counted(InvestigationDetailResponse detail)
        => detail with { Investigation = detail.Investigation with { ItemCount = detail.Items.Count } };

    private static MusterSummaryResult Counted(StubState s, MusterSummaryResult session)
    {
        var entries = s.MusterEntries.Where(e => e.MusterSessionId == session.Id).ToList();
        return session with
        {
            ExpectedCount = entries.Count,
            AccountedCount = entries.Count(e => e.State == "Accounted"),
            UnaccountedCount = entries.Count(e => e.State == "Unaccounted"),
            ExemptCount = entries.Count(e => e.State == "Exempt"),
        };
    }
}
