/*
 * Shows one of the shell's list sections (events, health, places, patrol, layouts, wall, reports,
 * devices, sharing) as rows of the kit's read list, read per kind through SurveillanceApi on first
 * load, refresh and retry. The read value is kept, so a language change rebuilds the rows without a
 * new request. When a read fails after rows were shown, the old rows stay and an offline notice
 * appears; otherwise the list shows the failure. Row actions acknowledge and resolve events, run
 * reports, revoke the member's own devices and create and revoke share links; every write is
 * followed by a fresh read of the section.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Ixtelio.Desktop.Foundation;
#pragma warning disable CA1416
using Ixtelio.Desktop.Kit;
using Ixtelio.Desktop.Kit.Controls;
using Ixtelio.Shared.Contracts.Surveillance;
using Ixtelio.Shared.Kernel;

namespace Ixtelio.Surveillance.Desktop;

public sealed partial class NativeListPage : IxtelioReadPage
{
    private readonly SurveillanceApi _api;
    private readonly string _kind;
    private readonly IIxtelioStrings _strings;
    /// <summary>
    /// Token source of the newest load. A later load or unloading the page cancels it, and
    /// LoadAsync compares against it to drop results that are no longer current.
    /// </summary>
    private CancellationTokenSource? _attempt;
    private CancellationTokenSource? _write;
    private bool _writing;
    private object? _value;
    private IReadOnlyList<NativeListRow> _rows = [];

    // One camera with what the section reads for it.
    private sealed record CameraEvents(CameraRow Camera, IReadOnlyList<EventResponse> Events);

    private sealed record CameraLinks(CameraRow Camera, IReadOnlyList<ShareLinkResponse> Links);

    private sealed record HealthOverview(
        IReadOnlyList<CameraHealthResult> Cameras, CameraHealthThresholdResponse Threshold);

    private sealed record ReportsOverview(
        IReadOnlyList<ReportResult> Reports, IReadOnlyList<ReportRunResult> Runs);

    private IxtelioReadListTexts ListTexts() => new(
        _strings.Get("local_" + _kind + "_title"), _strings.Get("local_read_search"),
        _strings.Get("local_read_search_hint"), _strings.Get("local_read_clear"),
        _strings.Get("state_loading"), _strings.Get("local_read_loading"),
        _strings.Get("local_read_count"), _strings.Get("local_read_more"),
        _strings.Get("local_" + _kind + "_empty"), _strings.Get("local_list_empty_body"),
        "list", _strings.Get("local_read_no_result_title"),
        _strings.Get("local_read_no_result_body"),
        _strings.Get("state_error_title"), _strings.Get("state_error_body"),
        _strings.Get("state_retry"));

    public NativeListPage(SurveillanceApi api, string kind, IIxtelioStrings strings)
    {
        InitializeComponent();
        _api = api;
        _kind = kind;
        _strings = strings;
        Loaded += OnLoaded;
        // Leaving the page cancels both the in-flight read and any write, so neither applies its
        // result to a page that is gone.
        Unloaded += (_, _) =>
        {
            _attempt?.Cancel();
            _write?.Cancel();
        };
        ReadList.SearchText = row => row is NativeListRow entry ? entry.AccessibleName : string.Empty;
        ReadList.RetryRequested += async (_, _) =>
        {
            await LoadAsync();
            FocusContent();
        };
        // Enter or Space on a row fires only the actions NativeRowAction allows (acknowledge,
        // resolve, run); revoking and sharing open a dialog from the row's button alone.
        ReadList.RowActivated += async (_, args) =>
        {
            if (args.Row is NativeListRow entry && NativeRowAction.CanActivate(entry.ActionId))
            {
                await ActAsync(entry.ActionId!, null);
            }
        };
        ApplyLanguage();
    }

    public void ApplyLanguage()
    {
        // Header strings are keyed by the page kind, e.g. kind "events" reads "local_events_title"
        // and "local_events_subtitle".
        Header.Title = _strings.Get("local_" + _kind + "_title");
        RefreshButton.Label = _strings.Get("common_refresh");
        if (_value is not null)
        {
            // Rows carry localized text, so they are rebuilt from the kept value rather than
            // reused.
            _rows = Rows(_value);
        }
        ReadList.SetTexts(ListTexts());
        ShowRows();
        if (_value is not null && _failure is not null)
        {
            ReadList.ShowNotice(_strings.Get("state_offline_title"), StaleMessage(), IxtelioTone.Warn);
        }
    }

    public void FocusContent()
    {
        if (!ReadList.FocusContent())
        {
            RefreshButton.Focus(FocusState.Programmatic);
        }
    }

    private async void OnLoaded(object sender, RoutedEventArgs e)
    {
        // Only the first Loaded event starts a load; later ones keep the rows already shown. A load
        // cut off by leaving the page left it busy and runs again.
        if (_loadedOnce && !RefreshButton.IsBusy)
        {
            return;
        }
        _loadedOnce = true;
        await LoadAsync();
    }

    private async void OnRefresh(object sender, RoutedEventArgs e)
    {
        await LoadAsync();
        FocusContent();
    }

    private async void OnRowAction(object sender, RoutedEventArgs e)
    {
        if (sender is Button { Tag: string id } button)
        {
            await ActAsync(id, button);
        }
    }

    // One read of the section; a newer attempt supersedes this one.
    private async Task LoadAsync()
    {
        _attempt?.Cancel();
        var attempt = new CancellationTokenSource();
        _attempt = attempt;
        RefreshButton.IsBusy = true;
        // With rows already shown, a refresh keeps them visible instead of the loading state.
        if (_value is null) ReadList.ShowLoading();
        var token = attempt.Token;
        var (value, failure) = _kind switch
        {
            "events" => await LoadEventsAsync(token),
            "health" => await LoadHealthAsync(token),
            "places" => Unwrap(await _api.PlacesAsync(token)),
            "patrol" => Unwrap(await _api.PatrolRunsAsync(token)),
            "layouts" => Unwrap(await _api.ViewerLayoutsAsync(token)),
            "wall" => Unwrap(await _api.WallSnapshotAsync(token)),
            "reports" => await LoadReportsAsync(token),
            "devices" => Unwrap(await _api.OwnDevicesAsync(token)),
            _ => await LoadSharingAsync(token),
        };
        // A newer load or unloading replaced this attempt, so its results are dropped without
        // touching the page.
        if (attempt.IsCancellationRequested || !ReferenceEquals(attempt, _attempt))
        {
            return;
        }
        RefreshButton.IsBusy = false;
        if (failure is not null)
        {
            _failure = failure;
            // With earlier rows on screen, the failure becomes a warning notice over them instead
            // of replacing the list.
            if (_value is not null)
            {
                _staleShown = true;
                ReadList.ShowNotice(_strings.Get("state_offline_title"), StaleMessage(), IxtelioTone.Warn);
            }
            else
            {
                ShowFailureOrLoading();
            }
            return;
        }
        _value = value;
        _rows = Rows(value!);
        _failure = null;
        _confirmedUtc = IxtelioDateTime.UtcNow();
        // Only the stale warning is cleared, so a write's notice raised just before this reload
        // stays visible.
        if (_staleShown)
        {
            _staleShown = false;
            ReadList.ClearNotice();
        }
        ShowRows();
    }

    // Each camera's events are read in directory order; the first failing camera fails the whole
    // read, so a partial list is never shown.
    private async Task<(object? Value, ApiFailure? Failure)> LoadEventsAsync(CancellationToken token)
    {
        var cameras = await _api.ListCamerasAsync(token);
        if (!cameras.Succeeded) return (null, cameras.Failure);
        var groups = new List<CameraEvents>();
        foreach (var camera in cameras.Value!)
        {
            var events = await _api.EventsAsync(camera.Id.ToString("D"), token);
            if (!events.Succeeded) return (null, events.Failure);
            groups.Add(new CameraEvents(camera, events.Value!));
        }
        return (groups, null);
    }

    private async Task<(object? Value, ApiFailure? Failure)> LoadHealthAsync(CancellationToken token)
    {
        var health = await _api.CameraHealthAsync(token);
        if (!health.Succeeded) return (null, health.Failure);
        var threshold = await _api.HealthThresholdAsync(token);
        return threshold.Succeeded
            ? (new HealthOverview(health.Value!, threshold.Value!), null)
            : (null, threshold.Failure);
    }

    private async Task<(object? Value, ApiFailure? Failure)> LoadReportsAsync(CancellationToken token)
    {
        var reports = await _api.ReportsAsync(token);
        if (!reports.Succeeded) return (null, reports.Failure);
        var runs = await _api.ReportRunsAsync(token);
        return runs.Succeeded
            ? (new ReportsOverview(reports.Value!, runs.Value!), null)
            : (null, runs.Failure);
    }

    // Share links are read camera by camera, like events.
    private async Task<(object? Value, ApiFailure? Failure)> LoadSharingAsync(CancellationToken token)
    {
        var cameras = await _api.ListCamerasAsync(token);
        if (!cameras.Succeeded) return (null, cameras.Failure);
        var groups = new List<CameraLinks>();
        foreach (var camera in cameras.Value!)
        {
            var links = await _api.ShareLinksAsync(camera.Id, token);
            if (!links.Succeeded) return (null, links.Failure);
            groups.Add(new CameraLinks(camera, links.Value!));
        }
        return (groups, null);
    }

    // Splits an ApiResult into read payload or failure.
    private static (object? Value, ApiFailure? Failure) Unwrap<T>(ApiResult<T> result) =>
        result.Succeeded ? (result.Value, null) : (null, result.Failure);

    private void ShowRows()
    {
        Header.Subtitle = Subtitle();
        if (_value is not null)
        {
            ReadList.ShowRows(_rows.ToList());
        }
        else
        {
            ShowFailureOrLoading();
        }
    }

    // Health adds the offline threshold and the wall the time of its snapshot to the base text.
    private string Subtitle()
    {
        var subtitle = _strings.Get("local_" + _kind + "_subtitle");
        return _value switch
        {
            HealthOverview health => subtitle + " "
                + _strings.Format("local_health_threshold", health.Threshold.SilenceSeconds),
            WallSnapshotResponse wall => subtitle + " "
                + _strings.Format("local_wall_as_of", Moment(wall.AsOfUtc)),
            _ => subtitle,
        };
    }

    private void ShowFailureOrLoading()
    {
        // With no value and no recorded failure, a load is still pending, so the loading state is
        // shown.
        if (_failure is null)
        {
            ReadList.ShowLoading();
            return;
        }
        var text = ReadFailureText.For(
            _failure.Kind,
            _failure.Message ?? string.Empty,
            _strings,
            ReadFailureWords.Surfaces);
        ReadList.ShowFailure(
            _failure.Kind,
            IxtelioFailureWords.From(_strings, text.Title, text.Body, text.Retry));
    }

    private string StaleMessage() => ReadFailureText.Stale(
        _confirmedUtc,
        _strings,
        "local_list_stale",
        "local_list_stale_now",
        "local_list_never");

    private IReadOnlyList<NativeListRow> Rows(object value) => value switch
    {
        IReadOnlyList<CameraEvents> events => EventRows(events),
        HealthOverview health => HealthRows(health),
        IReadOnlyList<LocationNodeResult> places => PlaceRows(places),
        IReadOnlyList<PatrolRunResponse> runs => PatrolRows(runs),
        IReadOnlyList<ViewerLayoutResponse> layouts => LayoutRows(layouts),
        WallSnapshotResponse wall => WallRows(wall),
        ReportsOverview reports => ReportRows(reports),
        IReadOnlyList<DeviceView> devices => DeviceRows(devices),
        IReadOnlyList<CameraLinks> links => SharingRows(links),
        _ => [],
    };

    /// <summary>
    /// An open event offers acknowledge and an acknowledged one resolve; any other state shows
    /// without an action.
    /// </summary>
    private List<NativeListRow> EventRows(IReadOnlyList<CameraEvents> groups)
    {
        var rows = new List<NativeListRow>();
        foreach (var group in groups)
        {
            foreach (var item in group.Events)
            {
                var (prefix, labelKey) = item.State switch
                {
                    "Open" => ("ack:", "local_events_acknowledge"),
                    "Acknowledged" => ("resolve:", "local_events_resolve"),
                    _ => (null, null),
                };
                rows.Add(Row(
                    item.Id.ToString("D"),
                    item.Kind,
                    group.Camera.Name,
                    StateLabel(item.State),
                    NativeState.Tone(item.State),
                    Facts(
                        _strings.Format("local_events_raised", Moment(item.RaisedAtUtc)),
                        item.AcknowledgedAtUtc is null ? null
                            : _strings.Format("local_events_acknowledged_at", Moment(item.AcknowledgedAtUtc)),
                        item.ResolvedAtUtc is null ? null
                            : _strings.Format("local_events_resolved_at", Moment(item.ResolvedAtUtc)),
                        item.Detail),
                    0,
                    prefix is null ? null : prefix + item.Id.ToString("D"),
                    labelKey));
            }
        }
        return rows;
    }

    private List<NativeListRow> HealthRows(HealthOverview health)
        => health.Cameras.Select(camera => Row(
            camera.EndpointId.ToString("D"),
            camera.Name,
            camera.NeedsAttention ? _strings.Get("local_health_attention") : null,
            StateLabel(camera.State),
            camera.NeedsAttention ? IxtelioTone.Warn : NativeState.Tone(camera.State),
            Facts(
                _strings.Format("local_health_last_seen", Moment(camera.LastSeenAtUtc)),
                camera.QuietSeconds is { } quiet ? _strings.Format("local_health_quiet", quiet) : null,
                camera.MaintenanceReason.Length == 0 ? null
                    : _strings.Format("local_health_maintenance", camera.MaintenanceReason)))).ToList();

    /// <summary>
    /// The flat places become a tree in host order: each place follows its parent, one indent
    /// step deeper. A place whose parent is not listed starts at the top, and a place only
    /// reachable through a loop of parents is still shown, at the top.
    /// </summary>
    private List<NativeListRow> PlaceRows(IReadOnlyList<LocationNodeResult> places)
    {
        var listed = places.Select(place => place.Id).ToHashSet();
        var children = places.ToLookup(place => place.ParentId is { } parent && listed.Contains(parent)
            ? parent
            : (Guid?)null);
        var rows = new List<NativeListRow>();
        var shown = new HashSet<Guid>();
        void Add(LocationNodeResult place, int depth)
        {
            if (!shown.Add(place.Id)) return;
            rows.Add(Row(
                place.Id.ToString("D"),
                place.Name,
                place.Kind,
                place.IsActive ? null : _strings.Get("local_places_inactive"),
                IxtelioTone.Quiet,
                string.Empty,
                depth));
            foreach (var child in children[place.Id]) Add(child, depth + 1);
        }
        foreach (var root in children[null]) Add(root, 0);
        foreach (var place in places) Add(place, 0);
        return rows;
    }

    private List<NativeListRow> PatrolRows(IReadOnlyList<PatrolRunResponse> runs)
        => runs.Select(run => Row(
            run.Id.ToString("D"),
            run.RouteName,
            run.GuardEmail,
            StateLabel(run.Status),
            NativeState.Tone(run.Status),
            Facts(
                _strings.Format("local_patrol_scheduled", Moment(run.ScheduledAtUtc)),
                run.StartedAtUtc is null ? null
                    : _strings.Format("local_patrol_started", Moment(run.StartedAtUtc)),
                run.CompletedAtUtc is null ? null
                    : _strings.Format("local_patrol_completed", Moment(run.CompletedAtUtc)),
                _strings.Format("local_patrol_checkpoints",
                    run.CompletedCheckpointCount, run.MissedCheckpointCount)))).ToList();

    private List<NativeListRow> LayoutRows(IReadOnlyList<ViewerLayoutResponse> layouts)
        => layouts.Select(layout => Row(
            layout.Id.ToString("D"),
            layout.Name,
            layout.LayoutType,
            layout.IsDefault ? _strings.Get("local_layouts_default") : null,
            IxtelioTone.Info,
            Facts(
                _strings.Format("local_layouts_grid", layout.Columns, layout.Rows),
                _strings.Format("local_layouts_tiles", layout.TileCount),
                _strings.Format("local_layouts_monitor", layout.MonitorIndex),
                layout.IsShared ? _strings.Get("local_layouts_shared") : null,
                layout.LowBandwidthMode ? _strings.Get("local_layouts_low_bandwidth") : null))).ToList();

    /// <summary>
    /// The wall's displays, then its display groups, then its takeovers. A display held by a
    /// takeover names that takeover's reason.
    /// </summary>
    private List<NativeListRow> WallRows(WallSnapshotResponse wall)
    {
        var rows = wall.Displays.Select(display =>
        {
            var held = wall.Takeovers.FirstOrDefault(takeover => takeover.Id == display.TakeoverId);
            var (stateKey, tone) = held is not null ? ("local_wall_taken_over", IxtelioTone.Warn)
                : display.LayoutId is not null ? ("local_wall_showing", IxtelioTone.Ok)
                : ("local_wall_idle", IxtelioTone.Quiet);
            return Row(
                display.DisplayId.ToString("D"),
                display.Name,
                _strings.Get("local_wall_display"),
                _strings.Get(stateKey),
                tone,
                held?.Reason ?? string.Empty);
        }).ToList();
        rows.AddRange(wall.Groups.Select(group => Row(
            group.Id.ToString("D"),
            group.Name,
            _strings.Get("local_wall_group"),
            group.IsActive ? null : _strings.Get("local_wall_inactive"),
            IxtelioTone.Quiet,
            Facts(
                _strings.Format("local_wall_members", group.DisplayIds.Count),
                string.Join(", ", wall.Displays
                    .Where(display => group.DisplayIds.Contains(display.DisplayId))
                    .Select(display => display.Name))))));
        rows.AddRange(wall.Takeovers.Select(takeover => Row(
            takeover.Id.ToString("D"),
            takeover.Reason,
            _strings.Format("local_wall_takeover_scope", takeover.Scope),
            _strings.Get(takeover.ReleasedAtUtc is null ? "local_wall_takeover_held" : "local_wall_takeover_released"),
            takeover.ReleasedAtUtc is null ? IxtelioTone.Warn : IxtelioTone.Quiet,
            Facts(
                _strings.Format("local_wall_takeover_priority", takeover.Priority),
                _strings.Format("local_wall_takeover_expires", Moment(takeover.ExpiresAtUtc)),
                takeover.ReleasedAtUtc is null ? null
                    : _strings.Format("local_wall_takeover_released_at", Moment(takeover.ReleasedAtUtc)),
                takeover.ReleaseReason))));
        return rows;
    }

    /// <summary>
    /// Report definitions come first, each enabled one with a run action, then the recent runs.
    /// </summary>
    private List<NativeListRow> ReportRows(ReportsOverview reports)
    {
        var rows = reports.Reports.Select(report => Row(
            report.Id.ToString("D"),
            report.Name,
            report.Type,
            _strings.Get(report.IsEnabled ? "local_reports_enabled" : "local_reports_disabled"),
            report.IsEnabled ? IxtelioTone.Ok : IxtelioTone.Quiet,
            Facts(
                _strings.Format("local_reports_window", report.WindowDays),
                string.Join(", ", report.Sections)),
            0,
            report.IsEnabled ? "run:" + report.Id.ToString("D") : null,
            "local_reports_run")).ToList();
        rows.AddRange(reports.Runs.Select(run => Row(
            run.Id.ToString("D"),
            run.ReportName,
            _strings.Format("local_reports_ran_by", run.RanByEmail),
            _strings.Get("local_reports_ran"),
            IxtelioTone.Info,
            Facts(
                Moment(run.RanAtUtc),
                _strings.Format("local_reports_span", Moment(run.WindowFromUtc), Moment(run.WindowToUtc)),
                string.Join(", ", run.Sections.Select(section =>
                    _strings.Format("local_reports_section", section.Section, section.RowCount)))))));
        return rows;
    }

    private List<NativeListRow> DeviceRows(IReadOnlyList<DeviceView> devices)
        => devices.Select(device => Row(
            device.DeviceId.ToString("D"),
            device.DeviceName,
            null,
            StateLabel(device.State),
            NativeState.Tone(device.State),
            Facts(
                _strings.Format("local_devices_enrolled", Moment(device.EnrolledAtUtc)),
                _strings.Format("local_devices_last_seen", Moment(device.LastSeenAtUtc)),
                device.StateChangeReason),
            0,
            device.State == "Revoked" ? null : "revoke:" + device.DeviceId.ToString("D"),
            "local_devices_revoke")).ToList();

    /// <summary>
    /// Each camera is a row offering a new link, with its links below it one step in. A link's
    /// address is never shown in the list; it is shown once, when it is issued.
    /// </summary>
    private List<NativeListRow> SharingRows(IReadOnlyList<CameraLinks> groups)
    {
        var rows = new List<NativeListRow>();
        foreach (var group in groups)
        {
            var camera = group.Camera;
            rows.Add(Row(
                camera.Id.ToString("D"),
                camera.Name,
                camera.Location,
                null,
                IxtelioTone.Info,
                _strings.Format("local_sharing_count", group.Links.Count),
                0,
                "share:" + camera.Id.ToString("D"),
                "local_sharing_create"));
            foreach (var link in group.Links)
            {
                var (stateKey, tone) = ShareLinkView.Status(link) switch
                {
                    ShareLinkStatus.Usable => ("local_sharing_usable", IxtelioTone.Ok),
                    ShareLinkStatus.Revoked => ("local_sharing_revoked", IxtelioTone.Bad),
                    _ => ("local_sharing_spent", IxtelioTone.Quiet),
                };
                rows.Add(Row(
                    link.Id.ToString("D"),
                    link.Label,
                    link.Reason,
                    _strings.Get(stateKey),
                    tone,
                    Facts(
                        _strings.Format("local_sharing_expires", Moment(link.ExpiresAtUtc)),
                        _strings.Format("local_sharing_uses", link.UseCount, link.MaximumUses),
                        link.CanViewLive ? _strings.Get("local_sharing_live") : null,
                        link.CanTalk ? _strings.Get("local_sharing_talk") : null,
                        link.RevocationReason),
                    1,
                    ShareLinkView.CanRevoke(link)
                        ? "unshare:" + camera.Id.ToString("D") + "/" + link.Id.ToString("D")
                        : null,
                    "local_sharing_revoke"));
            }
        }
        return rows;
    }

    /// <summary>
    /// One list row. The action's accessible name joins the action key's "_named" form with the
    /// row's title; with no action id all three action fields stay null.
    /// </summary>
    private NativeListRow Row(
        string key,
        string title,
        string? subtitle,
        string? stateLabel,
        IxtelioTone tone,
        string facts,
        int depth = 0,
        string? actionId = null,
        string? actionKey = null) => new()
    {
        Key = key,
        Title = title,
        Subtitle = subtitle ?? string.Empty,
        StateLabel = stateLabel ?? string.Empty,
        StateTone = tone,
        Facts = facts,
        Indent = new Thickness(
            Math.Min(depth, PeopleTreeRow.IndentLevels) * PeopleTreeRow.IndentStep, 0, 0, 0),
        ActionLabel = actionId is null ? null : _strings.Get(actionKey!),
        ActionId = actionId,
        ActionName = actionId is null ? null : _strings.Format(actionKey + "_named", title),
    };

    // A state outside NativeState's list is shown as the host sent it.
    private string StateLabel(string state) => NativeState.Label(_strings, state) ?? state;

    private string Moment(DateTimeOffset? at)
        => MomentText.Format(at?.UtcDateTime, _strings.Get("local_list_never"));

    private static string Facts(params string?[] facts)
        => string.Join(" · ", facts.Where(fact => !string.IsNullOrWhiteSpace(fact)));

    /// <summary>
    /// Runs a row's action. The id is the action prefix and its subject, for example
    /// ack:0f8fad5b-d9cb-469f-a165-70867728950e; an id with an unknown prefix or a subject that is
    /// not a Guid is ignored.
    /// </summary>
    private async Task ActAsync(string id, Button? button)
    {
        var colon = id.IndexOf(':');
        if (colon < 0) return;
        var subject = id[(colon + 1)..];
        var title = _rows.FirstOrDefault(row => row.ActionId == id)?.Title ?? string.Empty;
        switch (id[..colon])
        {
            case "ack":
                await WriteAsync(button, token => _api.AcknowledgeEventAsync(subject, token),
                    _strings.Format("local_events_acknowledged", title), "local_events_forbidden");
                break;
            case "resolve":
                await WriteAsync(button, token => _api.ResolveEventAsync(subject, token),
                    _strings.Format("local_events_resolved", title), "local_events_forbidden");
                break;
            case "run":
                await WriteAsync(button, token => _api.RunReportAsync(subject, token),
                    _strings.Format("local_reports_ran_notice", title), "local_reports_forbidden");
                break;
            case "revoke":
                await RevokeDeviceAsync(subject, title);
                break;
            case "share" when Guid.TryParse(subject, out var endpointId):
                await CreateShareAsync(endpointId, title);
                break;
            case "unshare":
                var slash = subject.IndexOf('/');
                if (slash > 0
                    && Guid.TryParse(subject[..slash], out var cameraId)
                    && Guid.TryParse(subject[(slash + 1)..], out var linkId))
                {
                    await RevokeShareAsync(cameraId, linkId, title);
                }
                break;
        }
    }

    /// <summary>
    /// One direct write: only one runs at a time across the page, and a success takes a fresh read
    /// of the section. Failures are worded through ReadFailureText.
    /// </summary>
    private async Task WriteAsync<T>(
        Button? button,
        Func<CancellationToken, Task<ApiResult<T>>> call,
        string success,
        string forbiddenKey)
    {
        if (_writing) return;
        _writing = true;
        if (button is not null) button.IsEnabled = false;
        // The write's notice replaces any stale warning, so the next read must not clear it.
        _staleShown = false;
        ReadList.ShowNotice(_strings.Get("local_list_working"), IxtelioTone.Info);
        var attempt = await call(WriteToken());
        _writing = false;
        if (button is not null) button.IsEnabled = true;
        if (attempt.Succeeded)
        {
            await Written(success);
            return;
        }
        // A cancelled write is silent: the page unloaded or a newer write replaced this one.
        if (attempt.Failure is { Kind: not ApiFailureKind.Cancelled } failure)
        {
            ReadList.ShowNotice(
                ReadFailureText.WriteMessage(failure, _strings, forbiddenKey),
                IxtelioTone.Bad);
        }
        else
        {
            ReadList.ClearNotice();
        }
    }

    private async Task RevokeDeviceAsync(string deviceId, string name)
    {
        var form = new ReasonForm(
            _strings, "local_devices_reason_label", "local_devices_reason_hint", "local_devices_reason_required");
        var outcome = await new IxtelioDialog(XamlRoot)
        {
            Title = _strings.Format("local_devices_revoke_title", name),
            Body = _strings.Get("local_devices_revoke_body"),
            PrimaryLabel = _strings.Get("local_devices_revoke_confirm"),
            CloseLabel = _strings.Get("common_cancel"),
            DefaultButton = ContentDialogButton.Close,
            Destructive = true,
            BusyLabel = _strings.Get("local_list_working"),
            Content = form,
            PrimaryAction = async () =>
            {
                // An empty reason keeps the dialog open and nothing is sent.
                if (form.Validate() is not null) return IxtelioDialogResult.NotReady;
                var result = await _api.RevokeOwnDeviceAsync(deviceId, form.Reason, WriteToken());
                return result.Succeeded ? IxtelioDialogResult.Ok
                    : IxtelioDialogResult.Refused(
                        ReadFailureText.WriteMessage(result.Failure, _strings, "local_devices_forbidden"));
            },
        }.ShowAsync();
        if (outcome == IxtelioDialogOutcome.Succeeded)
        {
            await Written(_strings.Format("local_devices_revoked", name));
        }
    }

    /// <summary>
    /// The new link's address is shown once, in its own dialog, after the link is made; the form
    /// blanks it when the dialog closes.
    /// </summary>
    private async Task CreateShareAsync(Guid endpointId, string cameraName)
    {
        var form = new ShareCreateForm(_strings);
        ShareLinkResponse? created = null;
        var outcome = await new IxtelioDialog(XamlRoot)
        {
            Title = _strings.Format("local_sharing_create_title", cameraName),
            Body = _strings.Get("local_sharing_create_body"),
            PrimaryLabel = _strings.Get("local_sharing_create_confirm"),
            CloseLabel = _strings.Get("common_cancel"),
            BusyLabel = _strings.Get("local_list_working"),
            Content = form,
            PrimaryAction = async () =>
            {
                // An invalid form returns NotReady and never reaches the server.
                if (form.Validate() is not null || form.Body is not { } body)
                    return IxtelioDialogResult.NotReady;
                var result = await _api.CreateShareLinkAsync(endpointId, body, WriteToken());
                created = result.Value;
                return result.Succeeded ? IxtelioDialogResult.Ok
                    : IxtelioDialogResult.Refused(
                        ReadFailureText.WriteMessage(result.Failure, _strings, "local_sharing_forbidden"));
            },
        }.ShowAsync();
        if (outcome != IxtelioDialogOutcome.Succeeded || created is null) return;
        await new IxtelioDialog(XamlRoot)
        {
            Title = _strings.Format("local_sharing_issued_title", created.Label),
            Body = _strings.Get("local_sharing_issued_body"),
            CloseLabel = _strings.Get("common_close"),
            DefaultButton = ContentDialogButton.Close,
            Content = new ShareIssuedForm(_strings, created.Link),
        }.ShowAsync();
        await Written(_strings.Format("local_sharing_created", created.Label));
    }

    private async Task RevokeShareAsync(Guid endpointId, Guid linkId, string label)
    {
        var form = new ReasonForm(
            _strings, "local_sharing_revoke_reason_label", "local_sharing_revoke_reason_hint",
            "local_sharing_revoke_reason_required");
        var outcome = await new IxtelioDialog(XamlRoot)
        {
            Title = _strings.Format("local_sharing_revoke_title", label),
            Body = _strings.Get("local_sharing_revoke_body"),
            PrimaryLabel = _strings.Get("local_sharing_revoke_confirm"),
            CloseLabel = _strings.Get("common_cancel"),
            DefaultButton = ContentDialogButton.Close,
            Destructive = true,
            BusyLabel = _strings.Get("local_list_working"),
            Content = form,
            PrimaryAction = async () =>
            {
                if (form.Validate() is not null) return IxtelioDialogResult.NotReady;
                var result = await _api.RevokeShareLinkAsync(endpointId, linkId, form.Reason, WriteToken());
                return result.Succeeded ? IxtelioDialogResult.Ok
                    : IxtelioDialogResult.Refused(
                        ReadFailureText.WriteMessage(result.Failure, _strings, "local_sharing_forbidden"));
            },
        }.ShowAsync();
        if (outcome == IxtelioDialogOutcome.Succeeded)
        {
            await Written(_strings.Format("local_sharing_revoked_notice", label));
        }
    }

    // A write changed the host's state: say so, then read the section again from the source.
    private async Task Written(string notice)
    {
        _staleShown = false;
        ReadList.ShowNotice(notice, IxtelioTone.Ok);
        await LoadAsync();
        FocusContent();
    }

    // Cancels the previous in-flight write and issues a fresh token; a write never shares the
    // load's token, so a refresh does not cancel it.
    private CancellationToken WriteToken()
    {
        _write?.Cancel();
        _write = new CancellationTokenSource();
        return _write.Token;
    }
}
