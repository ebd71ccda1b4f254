/*
 * Renders one surveillance surface, chosen by the kind string given to the constructor: access,
 * alarms, analytics, zones, NAS, notifications or, for any other kind, the investigations list
 * with its per-investigation detail view. LoadAsync picks a loader by kind and keeps either the
 * payload in _value or the failure in _failure. Build then clears Sections and dispatches on the
 * payload's runtime type, while ShowPhase switches between the state view and the content
 * scroller. Alarm acknowledgement and muster accounting go through WriteAsync, which guards with
 * _writing, posts notices in NoticeBar and reloads on success. Reads use the _attempt token source
 * and writes use _write, and both are cancelled when the page unloads.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Controls;
using Ixtelio.Desktop.Foundation;
using Ixtelio.Desktop.Kit;
using Ixtelio.Desktop.Kit.Controls;
using Ixtelio.Shared.Contracts.Surveillance;

namespace Ixtelio.Surveillance.Desktop;

public sealed partial class NativeReadPage : IxtelioReadPage
{
    /// <summary>
    /// Set while a write is awaited. WriteAsync returns early while it is set, so a second press on
    /// any alarm or muster button during a write is dropped, not queued.
    /// </summary>
    private bool _writing;
    /// <summary>
    /// Source of the current write's token. WriteToken replaces it on each write, and unloading
    /// cancels it, independently of the read source.
    /// </summary>
    private CancellationTokenSource? _write;
    private readonly SurveillanceApi _api;
    private readonly string _kind;
    private readonly IIxtelioStrings _strings;
    /// <summary>
    /// Source for the newest read. After awaiting, LoadAsync compares its local source with this
    /// field, so only the latest read applies its result.
    /// </summary>
    private CancellationTokenSource? _attempt;
    /// <summary>
    /// Last successful payload, held as object so Build can switch on its runtime type. Null means
    /// there is no content, and ShowPhase then shows the state view instead.
    /// </summary>
    private object? _value;
    /// <summary>
    /// Investigation whose detail is shown. When it is non-null, LoadAsync fetches that one
    /// investigation (only for the investigations kind) and ApplyLanguage reveals the back bar.
    /// </summary>
    private string? _detailId;

    // Cancels the previous in-flight write and issues a fresh token; the
    // write's own action token never derives ownership from load cancellation.
    private CancellationToken WriteToken()
    {
        _write?.Cancel();
        _write = new CancellationTokenSource();
        return _write.Token;
    }

    private async Task AcknowledgeAsync(Guid alarmId, Button button)
    {
        // The success key words the notice shown after the write, and the forbidden key is handed
        // to ReadFailureText.WriteMessage to word a failed write.
        await WriteAsync<AlarmEventResult>(
            button,
            token => _api.AcknowledgeAlarmAsync(alarmId.ToString(), token),
            "local_alarms_acknowledged_notice",
            "local_alarms_write_forbidden");
    }

    private async Task AccountAsync(Guid sessionId, MusterEntryResult line, Button button)
    {
        // Cardholder and subject user ids are optional on a line; an absent one is passed as null,
        // because ?.ToString() yields null rather than an empty string.
        await WriteAsync<MusterEntryResult>(
            button,
            token => _api.AccountMusterEntryAsync(
                sessionId.ToString(),
                line.CardholderId?.ToString(),
                line.SubjectUserId?.ToString(),
                token),
            "local_alarms_accounted_notice",
            "local_alarms_muster_write_forbidden");
    }

    /// <summary>
    /// One alarm write: issues it through a single lane, then takes a fresh
    /// read of the surface. Failures are worded through ReadFailureText.
    /// </summary>
    private async Task WriteAsync<T>(
        Button button,
        Func<CancellationToken, Task<ApiResult<T>>> call,
        string successKey,
        string forbiddenKey)
    {
        // One write at a time for the whole page: every alarm and muster button shares this flag.
        if (_writing) return;
        _writing = true;
        // The pressed button stays disabled for the whole write and is re-enabled on both the
        // success and the failure path.
        button.IsEnabled = false;
        ShowNotice(_strings.Get("local_alarms_saving"), IxtelioTone.Info);
        // WriteToken cancels the token of any earlier write before issuing this one.
        var attempt = await call(WriteToken());
        // The flag is cleared before the reload, so buttons on the rebuilt rows accept a new write
        // at once.
        _writing = false;
        if (attempt.Succeeded)
        {
            // The write changed live alarm state: take a fresh read of the
            // same surface from the source.
            button.IsEnabled = true;
            // ClearNotice also resets the stale flag, so the success notice replaces any stale
            // warning, and the following LoadAsync will not clear it again.
            ClearNotice();
            ShowNotice(_strings.Get(successKey), IxtelioTone.Ok);
            // The reload rebuilds every row, so the button re-enabled above is discarded; if the
            // alarm is no longer Open, its new row has no acknowledge action.
            await LoadAsync();
            FocusContent();
            return;
        }
        button.IsEnabled = true;
        // A Cancelled failure stays silent. Any other failure kind is worded with the forbidden
        // key and shown in the Bad tone.
        if (attempt.Failure is { Kind: not ApiFailureKind.Cancelled } failure)
            ShowNotice(
                ReadFailureText.WriteMessage(failure, _strings, forbiddenKey),
                IxtelioTone.Bad);
    }

    /// <summary>
    /// Reads access points, then access events, in sequence. If the points read fails, the events
    /// call is skipped and that first failure is returned.
    /// </summary>
    private async Task<(object? Value, ApiFailure? Failure)> LoadAccessAsync(
        CancellationToken cancellationToken)
    {
        var points = await _api.AccessPointsAsync(cancellationToken);
        if (!points.Succeeded) return (null, points.Failure);
        var events = await _api.AccessEventsAsync(cancellationToken);
        return events.Succeeded
            ? (new AccessOverview(points.Value!, events.Value!), null)
            : (null, events.Failure);
    }

    /// <summary>
    /// Reads alarms, then muster sessions, then each session's entries with one request per
    /// session. Any failing request returns its failure and discards everything gathered so far, so
    /// there is never a partial alarms view. For example, two sessions cost four calls in total.
    /// </summary>
    private async Task<(object? Value, ApiFailure? Failure)> LoadAlarmsAsync(
        CancellationToken cancellationToken)
    {
        var alarms = await _api.AlarmEventsAsync(cancellationToken);
        if (!alarms.Succeeded) return (null, alarms.Failure);
        var sessions = await _api.MusterSessionsAsync(cancellationToken);
        if (!sessions.Succeeded) return (null, sessions.Failure);
        var musters = new List<MusterLines>();
        foreach (var session in sessions.Value!)
        {
            var entries = await _api.MusterEntriesAsync(session.Id.ToString(), cancellationToken);
            if (!entries.Succeeded) return (null, entries.Failure);
            musters.Add(new MusterLines(session, entries.Value!));
        }
        return (new AlarmsOverview(alarms.Value!, musters), null);
    }

    // Stale: a real failure while a value stands; say why it is old.
    private void ShowStale()
    {
        // Records that the warning is up, so the next successful read knows to close it.
        _staleShown = true;
        ShowNotice(
            _strings.Get("state_offline_title"),
            _strings.Get("local_read_stale"),
            IxtelioTone.Warn);
    }

    private void ShowNotice(string title, string message, IxtelioTone tone)
    {
        NoticeBar.Title = title;
        NoticeBar.Message = message;
        NoticeBar.Tone = tone;
        NoticeBar.IsOpen = true;
    }

    /// <summary>
    /// Untitled variant: the title is the empty string.
    /// </summary>
    private void ShowNotice(string message, IxtelioTone tone) => ShowNotice(string.Empty, message, tone);

    private void ClearNotice()
    {
        _staleShown = false;
        NoticeBar.IsOpen = false;
    }

    private void EmptyNote(int count, string key)
    {
        // Empty is its own calm group, never an error.
        if (count == 0) Sections.Children.Add(IxtelioComposition.Hint(_strings.Get(key)));
    }

    // One repeated row action: named by role and subject for assistive
    // technology, secondary weight, never indistinguishable from a neighbor.
    private Button ActionButton(string label, string namedKey, string subject)
    {
        var button = new Button
        {
            Content = label,
            Style = Application.Current.Resources["IxtelioSecondaryButtonStyle"] as Style,
        };
        // The accessible name is formatted from namedKey with the subject, so rows with identical
        // visible labels still differ for assistive technology, for example by alarm type or
        // subject name.
        AutomationProperties.SetName(button, _strings.Format(namedKey, subject));
        return button;
    }

    /// <summary>
    /// The match is exact and case-sensitive: any other value, including "Door", gets the "other"
    /// label.
    /// </summary>
    private string AccessPointType(string kind) => kind switch
    {
        "door" => _strings.Get("local_access_type_door"),
        "gate" => _strings.Get("local_access_type_gate"),
        "turnstile" => _strings.Get("local_access_type_turnstile"),
        _ => _strings.Get("local_access_type_other"),
    };

    /// <summary>
    /// Builds a card body of an optional state pill, a body line and a hint line. A null label
    /// omits the pill, and null or whitespace text omits its line, so a card with only a label
    /// holds just the pill.
    /// </summary>
    private StackPanel CardStack(string? label, IxtelioTone tone, string? first, string? second)
    {
        var stack = new StackPanel { Spacing = IxtelioToken.Value("IxtelioSpaceTight") };
        if (label is not null)
            stack.Children.Add(new IxtelioStatePill { Label = label, Tone = tone });
        if (!string.IsNullOrWhiteSpace(first))
            stack.Children.Add(IxtelioComposition.Body(first));
        if (!string.IsNullOrWhiteSpace(second))
            stack.Children.Add(IxtelioComposition.Hint(second));
        return stack;
    }

    /// <summary>
    /// Section heading that wraps, with a snug top margin taken from the design token.
    /// </summary>
    private TextBlock Heading(string text) => new()
    {
        Text = text,
        Style = Application.Current.Resources["IxtelioItemTitleStyle"] as Style,
        TextWrapping = TextWrapping.Wrap,
        Margin = new Thickness(0, IxtelioToken.Value("IxtelioSpaceSnug"), 0, 0),
    };

    /// <summary>
    /// Fetches the list of kinds, then one analytics answer per kind in list order, then the rules.
    /// Any failing call returns its failure and drops the answers collected so far. An empty kind
    /// list goes straight to the rules read.
    /// </summary>
    private async Task<(object? Value, ApiFailure? Failure)> LoadAnalyticsAsync(
        CancellationToken cancellationToken)
    {
        var kinds = await _api.AnalyticsKindsAsync(cancellationToken);
        if (!kinds.Succeeded) return (null, kinds.Failure);
        var answers = new List<BusinessAnalyticsResponse>();
        foreach (var kind in kinds.Value!.Kinds)
        {
            var answer = await _api.AnalyticsAsync(kind, cancellationToken);
            if (!answer.Succeeded) return (null, answer.Failure);
            answers.Add(answer.Value!);
        }
        var rules = await _api.AnalyticsRulesAsync(cancellationToken);
        return rules.Succeeded
            ? (new AnalyticsOverview(answers, rules.Value!), null)
            : (null, rules.Failure);
    }

    /// <summary>
    /// Reads the NAS status, then the recordings. A status failure returns before the recordings
    /// call.
    /// </summary>
    private async Task<(object? Value, ApiFailure? Failure)> LoadNasAsync(
        CancellationToken cancellationToken)
    {
        var status = await _api.NasStatusAsync(cancellationToken);
        if (!status.Succeeded) return (null, status.Failure);
        var recordings = await _api.NasRecordingsAsync(cancellationToken);
        return recordings.Succeeded
            ? (new NasOverview(status.Value!, recordings.Value!), null)
            : (null, recordings.Failure);
    }

    // The three parts are independent Apis reads; each keeps its own outcome.
    // A preferences failure is real on its own; the manager sections may
    // individually fail.
    private async Task<(object? Value, ApiFailure? Failure)> LoadNotificationsAsync(
        CancellationToken cancellationToken)
    {
        // NotificationsRead supplies both the overview and a failure, and they pass through
        // unchanged, so LoadAsync decides success from the failure alone.
        var parts = await NotificationsRead.LoadAsync(
            _api.NotificationPreferencesAsync,
            _api.NotificationRulesAsync,
            _api.NotificationDeliveriesAsync,
            cancellationToken);
        return (parts.Overview, parts.Failure);
    }

    private void BuildAnalytics(AnalyticsOverview overview)
    {
        Sections.Children.Add(Heading(_strings.Get("local_analytics_business")));
        EmptyNote(overview.Answers.Count, "local_analytics_business_empty");
        foreach (var answer in overview.Answers)
        {
            var metrics = new StackPanel { Spacing = IxtelioToken.Value("IxtelioSpaceTight") };
            // The answer's window is shown as the raw from and to UTC values.
            metrics.Children.Add(IxtelioComposition.Hint($"{answer.FromUtc} — {answer.ToUtc}"));
            foreach (var metric in answer.Metrics)
                IxtelioComposition.Fact(metrics, metric.Description, metric.Value.ToString("0.##"));
            Sections.Children.Add(IxtelioComposition.Panel(answer.Kind, metrics));
        }

        Sections.Children.Add(Heading(_strings.Get("local_analytics_rules")));
        EmptyNote(overview.Rules.Count, "local_analytics_rules_empty");
        foreach (var rule in overview.Rules)
            Sections.Children.Add(IxtelioComposition.Panel(
                rule.Name,
                IxtelioComposition.Stack(
                    IxtelioComposition.Body(rule.Kind),
                    IxtelioComposition.Hint(_strings.Format("local_analytics_sensitivity", rule.Sensitivity)))));
    }

    private void BuildZones(IReadOnlyList<AlarmZoneResult> zones)
    {
        Sections.Children.Add(Heading(_strings.Get("local_zones_list")));
        EmptyNote(zones.Count, "local_zones_empty");
        foreach (var zone in zones)
            Sections.Children.Add(IxtelioComposition.Panel(
                zone.Name,
                CardStack(
                    NativeState.Label(_strings, zone.State), NativeState.Tone(zone.State),
                    _strings.Format("local_zones_type", zone.ZoneType),
                    _strings.Format("local_zones_bypassed", zone.IsBypassed ? _strings.Get("local_yes") : _strings.Get("local_no")))));
    }

    private void BuildNas(NasOverview overview)
    {
        Sections.Children.Add(Heading(_strings.Get("local_nas_recordings")));
        // Emptiness is judged by the recording item count, not by the status part of the overview.
        EmptyNote(overview.Recordings.Items.Count, "local_nas_empty");
        foreach (var recording in overview.Recordings.Items)
            Sections.Children.Add(IxtelioComposition.Panel(
                recording.FileName,
                IxtelioComposition.Stack(
                    IxtelioComposition.Body(recording.CameraName),
                    IxtelioComposition.Hint(MomentText.Format(recording.RecordedAtUtc.UtcDateTime,
                        _strings.Get("local_read_malformed"))),
                    IxtelioComposition.Hint(_strings.Format("local_nas_size", recording.SizeBytes)))));
    }

    private void BuildNotifications(NotificationsOverview overview)
    {
        Sections.Children.Add(Heading(_strings.Get("local_notifications_preferences")));
        // Preferences check their own count inline; the rules and deliveries sections handle
        // emptiness inside BuildManagerSection.
        if (overview.Preferences.Preferences.Count == 0)
            Sections.Children.Add(IxtelioComposition.Hint(_strings.Get("local_notifications_preferences_empty")));
        else
            foreach (var preference in overview.Preferences.Preferences)
            {
                // The label comes from the first category whose key matches the preference; with
                // no match, the default label is used.
                var category = overview.Preferences.Categories
                    .FirstOrDefault(item => item.Key == preference.CategoryKey);
                Sections.Children.Add(IxtelioComposition.Panel(
                    category?.Label ?? _strings.Get("local_notifications_default"),
                    IxtelioComposition.Stack(
                        IxtelioComposition.Body(_strings.Format("local_notifications_inapp", Bool(preference.InAppEnabled))),
                        IxtelioComposition.Body(_strings.Format("local_notifications_email", Bool(preference.EmailEnabled))),
                        IxtelioComposition.Body(_strings.Format("local_notifications_push", Bool(preference.PushEnabled))))));
            }

        // Rules and deliveries each render their own heading and their own failure in place, so
        // one failing part hides neither the other part nor the preferences.
        BuildManagerSection(
            _strings.Get("local_notifications_rules"),
            overview.Rules,
            _strings.Get("local_notifications_rules_denied"),
            _strings.Get("local_notifications_rules_empty"),
            rules => rules.Select(rule => IxtelioComposition.Panel(
                rule.Name,
                IxtelioComposition.Stack(
                    IxtelioComposition.Body(rule.EventKinds),
                    IxtelioComposition.Hint(_strings.Format("local_notifications_enabled", Bool(rule.IsEnabled)))))));

        BuildManagerSection(
            _strings.Get("local_notifications_deliveries"),
            overview.Deliveries,
            _strings.Get("local_notifications_deliveries_denied"),
            _strings.Get("local_notifications_deliveries_empty"),
            deliveries => deliveries.Select(delivery => IxtelioComposition.Panel(
                MomentText.Format(delivery.CreatedAtUtc.UtcDateTime, _strings.Get("local_read_malformed")),
                IxtelioComposition.Stack(
                    IxtelioComposition.Body(delivery.Channel),
                    IxtelioComposition.Hint(delivery.RecipientUserId.ToString())))));
    }

    // One manager part: its own heading and a bounded, distinct failure
    // notice, so rules/deliveries outcomes stay independent of preferences.
    private void BuildManagerSection<T>(
        string heading, ApiResult<T> part, string denied, string empty,
        Func<T, IEnumerable<UIElement>> rows)
    {
        Sections.Children.Add(Heading(heading));
        // A failed part shows only an "unavailable" panel, with text from
        // NotificationsRead.PartFailure and the part's denied wording, and no rows.
        if (!part.Succeeded)
        {
            Sections.Children.Add(IxtelioComposition.Panel(
                _strings.Get("local_notifications_unavailable"),
                IxtelioComposition.Body(NotificationsRead.PartFailure(part.Failure, denied, _strings))));
            return;
        }
        // Rows are materialized once, so the empty check and the insertion use the same sequence.
        var content = rows(part.Value!).ToList();
        if (content.Count == 0) Sections.Children.Add(IxtelioComposition.Hint(empty));
        else foreach (var row in content) Sections.Children.Add(row);
    }

    private string Bool(bool value) => _strings.Get(value ? "local_yes" : "local_no");

    /// <summary>
    /// Lists investigations as cards, each with an open action that switches the page to that
    /// investigation's detail.
    /// </summary>
    private void BuildInvestigations(IReadOnlyList<InvestigationResult> rows)
    {
        Sections.Children.Add(Heading(_strings.Get("local_investigations_list")));
        EmptyNote(rows.Count, "local_investigations_empty");
        foreach (var investigation in rows)
        {
            var group = CardStack(
                NativeState.Label(_strings, investigation.Status),
                NativeState.Tone(investigation.Status),
                _strings.Format("local_investigations_items", investigation.ItemCount),
                investigation.Description);
            var open = ActionButton(
                _strings.Get("local_investigations_open"),
                "local_investigations_open_named",
                investigation.Name);
            // Open enters detail mode. It stores the id and drops the list payload so ShowPhase
            // shows the loading view. It reapplies labels to reveal the back bar, then starts the
            // detail read without awaiting it.
            open.Click += (_, _) =>
            {
                _detailId = investigation.Id.ToString();
                // The payload must be cleared before ApplyLanguage, because ApplyLanguage rebuilds
                // from any payload still held.
                _value = null;
                ApplyLanguage();
                LoadAsync();
            };
            group.Children.Add(open);
            Sections.Children.Add(IxtelioComposition.Panel(investigation.Name, group));
        }
    }

    /// <summary>
    /// Shows the investigation summary card, then its evidence items with the time each was pinned.
    /// </summary>
    private void BuildInvestigationDetail(InvestigationDetailResponse detail)
    {
        var head = detail.Investigation;
        var summary = CardStack(
            NativeState.Label(_strings, head.Status),
            NativeState.Tone(head.Status),
            _strings.Format("local_investigations_items", head.ItemCount),
            head.Description);
        Sections.Children.Add(IxtelioComposition.Panel(head.Name, summary));
        Sections.Children.Add(Heading(_strings.Get("local_investigations_evidence")));
        EmptyNote(detail.Items.Count, "local_investigations_evidence_empty");
        foreach (var item in detail.Items)
            Sections.Children.Add(IxtelioComposition.Panel(
                _strings.Format("local_investigations_item", item.ResourceKind),
                IxtelioComposition.Stack(
                    IxtelioComposition.Hint(MomentText.Format(
                        item.PinnedAtUtc.UtcDateTime, _strings.Get("local_read_malformed"))),
                    string.IsNullOrEmpty(item.Note)
                        ? new TextBlock()
                        : IxtelioComposition.Body(item.Note))));
    }

    /// <summary>
    /// Lists access points with their localized type, then access events with their decision and
    /// time.
    /// </summary>
    private void BuildAccess(AccessOverview access)
    {
        Sections.Children.Add(Heading(_strings.Get("local_access_points")));
        EmptyNote(access.Points.Count, "local_access_points_empty");
        foreach (var point in access.Points)
            Sections.Children.Add(IxtelioComposition.Panel(
                point.Name,
                IxtelioComposition.Stack(IxtelioComposition.Body(
                    _strings.Format("local_access_point_type", AccessPointType(point.AccessPointType))))));
        Sections.Children.Add(Heading(_strings.Get("local_access_events")));
        EmptyNote(access.Events.Count, "local_access_events_empty");
        foreach (var accessEvent in access.Events)
            Sections.Children.Add(IxtelioComposition.Panel(
                _strings.Get("local_access_event"),
                CardStack(
                    NativeState.Label(_strings, accessEvent.Decision), NativeState.Tone(accessEvent.Decision),
                    MomentText.Format(accessEvent.OccurredAtUtc.UtcDateTime,
                        _strings.Get("local_read_malformed")), null)));
    }

    // Alarms: every projected alarm with its lifecycle and the acknowledge
    // action for live ones, and every muster session with an account
    // action on unaccounted lines.
    private void BuildAlarms(AlarmsOverview alarms)
    {
        Sections.Children.Add(Heading(_strings.Get("local_alarms_events")));
        EmptyNote(alarms.Alarms.Count, "local_alarms_empty");
        foreach (var alarm in alarms.Alarms)
        {
            var content = CardStack(
                NativeState.Label(_strings, alarm.State), NativeState.Tone(alarm.State),
                _strings.Format("local_alarms_severity", NativeState.Label(_strings, alarm.Severity) ?? alarm.Severity),
                MomentText.Format(alarm.OccurredAtUtc.UtcDateTime, _strings.Get("local_read_malformed")));
            // Only an alarm whose state is exactly "Open" gets the acknowledge action; every other
            // state renders read-only.
            if (alarm.State == "Open")
            {
                var acknowledge = ActionButton(
                    _strings.Get("local_alarms_acknowledge"),
                    "local_alarms_acknowledge_named",
                    alarm.EventType);
                // The button is taken from sender, so WriteAsync disables and re-enables that
                // exact button. The alarm is captured per loop iteration.
                acknowledge.Click += async (sender, _) =>
                {
                    if (sender is Button button) await AcknowledgeAsync(alarm.Id, button);
                };
                content.Children.Add(acknowledge);
            }
            Sections.Children.Add(IxtelioComposition.Panel(alarm.EventType, content));
        }

        Sections.Children.Add(Heading(_strings.Get("local_alarms_muster")));
        EmptyNote(alarms.Musters.Count, "local_alarms_muster_empty");
        foreach (var muster in alarms.Musters)
        {
            Sections.Children.Add(IxtelioComposition.Panel(
                muster.Session.Name,
                IxtelioComposition.Stack(
                    IxtelioComposition.Body(NativeState.Label(_strings, muster.Session.Status) ?? string.Empty),
                    IxtelioComposition.Hint(_strings.Format("local_alarms_counts",
                        muster.Session.AccountedCount, muster.Session.ExpectedCount)))));
            // Each session gets its own empty note, placed right after that session's panel.
            EmptyNote(muster.Lines.Count, "local_alarms_lines_empty");
            foreach (var line in muster.Lines)
            {
                var content = CardStack(
                    NativeState.Label(_strings, line.State), NativeState.Tone(line.State), null, null);
                // Only lines in the exact "Unaccounted" state get the account action.
                if (line.State == "Unaccounted")
                {
                    var account = ActionButton(
                        _strings.Get("local_alarms_account"),
                        "local_alarms_account_named",
                        line.SubjectName);
                    account.Click += async (sender, _) =>
                    {
                        if (sender is Button button) await AccountAsync(muster.Session.Id, line, button);
                    };
                    content.Children.Add(account);
                }
                Sections.Children.Add(IxtelioComposition.Panel(line.SubjectName, content));
            }
        }
    }

    private void SetBusy(bool busy)
    {
        // ShowPhase reads _busy: while it is set, the loading view wins over a recorded failure.
        // OnLoaded also reads it to rerun a read cut off by leaving the page.
        _busy = busy;
        RefreshButton.IsBusy = busy;
    }

    // Splits an ApiResult into read payload or failure.
    private static (object? Value, ApiFailure? Failure) Unwrap<T>(ApiResult<T> result) =>
        result.Succeeded ? (result.Value, null) : (null, result.Failure);

    private void ShowPhase()
    {
        // Content and state view exclude each other, keyed only on whether a payload exists. A
        // failure while a payload is held still shows content, and the stale warning goes to
        // NoticeBar instead.
        var loaded = _value is not null;
        StateView.Visibility = loaded ? Visibility.Collapsed : Visibility.Visible;
        ContentScroll.Visibility = loaded ? Visibility.Visible : Visibility.Collapsed;
        if (loaded) return;
        // A failure view appears only when no read is running; while busy, or before any result,
        // the loading view is shown.
        if (_failure is not null && !_busy)
        {
            var phrase = ReadFailureText.For(_failure.Kind, _failure.Message, _strings, ReadFailureWords.Surfaces);
            StateView.ShowFailure(
                _failure.Kind,
                IxtelioFailureWords.From(_strings, phrase.Title, phrase.Body, phrase.Retry));
            // Unsubscribing first keeps exactly one retry handler across repeated ShowPhase calls.
            StateView.RetryRequested -= OnRetry;
            StateView.RetryRequested += OnRetry;
        }
        else
        {
            StateView.Kind = IxtelioStateKind.Loading;
            StateView.Icon = string.Empty;
            StateView.Title = _strings.Get("state_loading");
            StateView.Body = _strings.Get("local_read_loading");
            StateView.RetryLabel = string.Empty;
        }
    }

    private void OnRetry(object? sender, EventArgs e) => LoadAsync();

    public NativeReadPage(SurveillanceApi api, string kind, IIxtelioStrings strings)
    {
        InitializeComponent();
        // The space token is a length, so the padding and margin are built from it here.
        ContentScroll.Padding = RefreshButton.Margin = new Thickness(IxtelioToken.Value("IxtelioSpaceStandard"));
        _api = api;
        _kind = kind;
        _strings = strings;
        Loaded += OnLoaded;
        // Leaving the page cancels both the read and any write in flight.
        Unloaded += (_, _) =>
        {
            _attempt?.Cancel();
            _write?.Cancel();
        };
        // Labels and the first phase are set before any read; with no payload yet, this shows the
        // loading view.
        ApplyLanguage();
    }

    public void ApplyLanguage()
    {
        // Header keys are built from the kind; for example, kind "nas" reads local_nas_title and
        // local_nas_subtitle.
        Header.Title = _strings.Get("local_" + _kind + "_title");
        Header.Subtitle = _strings.Get("local_" + _kind + "_subtitle");
        RefreshButton.Label = _strings.Get("common_refresh");
        BackButton.Content = _strings.Get("local_investigations_back");
        // The back bar is visible only while a detail id is set.
        BackBar.Visibility = _detailId is null ? Visibility.Collapsed : Visibility.Visible;
        AutomationProperties.SetName(BackButton, BackButton.Content?.ToString());
        AutomationProperties.SetName(ContentScroll, Header.Title);
        ShowPhase();
        // Rebuilding from the stored payload rewords every row in the current language without a
        // new read.
        if (_value is not null) Build(_value);
    }

    /// <summary>
    /// Focuses the first target that applies, in this order: the content, the back button in detail
    /// mode, the retry button of a failure view that has a retry label, and otherwise the refresh
    /// button.
    /// </summary>
    public void FocusContent()
    {
        if (_value is not null)
        {
            ContentScroll.Focus(FocusState.Programmatic);
            return;
        }
        if (_detailId is not null)
        {
            BackButton.Focus(FocusState.Programmatic);
            return;
        }
        if (_failure is not null && StateView.RetryLabel.Length > 0)
        {
            StateView.FocusRetry();
            return;
        }
        RefreshButton.Focus(FocusState.Programmatic);
    }

    private async void OnLoaded(object sender, RoutedEventArgs e)
    {
        // Loaded can fire again when the page is re-inserted; only the first time triggers the
        // initial read. A read cut off by leaving the page left it busy and runs again.
        if (_loadedOnce && !_busy) return;
        _loadedOnce = true;
        await LoadAsync();
    }

    private async void OnRefresh(object sender, RoutedEventArgs e) => await LoadAsync();

    /// <summary>
    /// Returns from detail to the list. Clearing the id, failure and payload hides the back bar and
    /// shows the loading view before the list read starts. With all three cleared, FocusContent
    /// lands on the refresh button.
    /// </summary>
    private void OnBack(object sender, RoutedEventArgs e)
    {
        _detailId = null;
        _failure = null;
        _value = null;
        ApplyLanguage();
        LoadAsync();
        FocusContent();
    }

    // One read of the page's surface; a newer attempt supersedes this one.
    private async Task LoadAsync()
    {
        // Cancels the previous read, so its result is discarded when it returns.
        _attempt?.Cancel();
        var attempt = new CancellationTokenSource();
        _attempt = attempt;
        SetBusy(true);
        // The id is captured before any await, so a later change cannot alter which call this
        // attempt has chosen.
        var detailId = _detailId;
        // A detail id counts only for the investigations kind. Any kind not listed, investigations
        // included, falls through to the investigations list read.
        var (value, failure) = detailId is not null && _kind == "investigations"
            ? Unwrap(await _api.InvestigationAsync(detailId, attempt.Token))
            : _kind switch
            {
                "access" => await LoadAccessAsync(attempt.Token),
                "alarms" => await LoadAlarmsAsync(attempt.Token),
                "analytics" => await LoadAnalyticsAsync(attempt.Token),
                "zones" => Unwrap(await _api.AlarmZonesAsync(attempt.Token)),
                "nas" => await LoadNasAsync(attempt.Token),
                "notifications" => await LoadNotificationsAsync(attempt.Token),
                _ => Unwrap(await _api.InvestigationsAsync(attempt.Token)),
            };
        // A superseded or cancelled read returns without touching busy, payload or failure,
        // because the newer attempt owns them. After an unload, busy stays set, which is what lets
        // OnLoaded run the read again.
        if (attempt.IsCancellationRequested || attempt != _attempt) return;
        SetBusy(false);
        // Success replaces the payload and rebuilds. The notice bar is closed only if a stale
        // warning was raised, so a write's success notice survives the reload that follows it.
        if (failure is null)
        {
            _value = value;
            _failure = null;
            Build(_value);
            ShowPhase();
            if (_staleShown) ClearNotice();
            return;
        }
        // A failure keeps any earlier payload. With a payload, the content stays and the stale
        // warning explains its age; without one, ShowPhase shows the failure view.
        _failure = failure;
        ShowPhase();
        if (_value is not null) ShowStale();
    }

    private void Build(object? value)
    {
        // Clearing first makes each call a full replacement; a payload of an unlisted type leaves
        // the sections empty.
        Sections.Children.Clear();
        switch (value)
        {
            case IReadOnlyList<InvestigationResult> investigations:
                BuildInvestigations(investigations);
                break;
            case InvestigationDetailResponse detail:
                BuildInvestigationDetail(detail);
                break;
            case AccessOverview access:
                BuildAccess(access);
                break;
            case AlarmsOverview alarms:
                BuildAlarms(alarms);
                break;
            case AnalyticsOverview analytics:
                BuildAnalytics(analytics);
                break;
            case IReadOnlyList<AlarmZoneResult> zones:
                BuildZones(zones);
                break;
            case NasOverview nas:
                BuildNas(nas);
                break;
            case NotificationsOverview notifications:
                BuildNotifications(notifications);
                break;
        }
    }
}
