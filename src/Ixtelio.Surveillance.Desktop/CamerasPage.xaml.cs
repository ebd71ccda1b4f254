/*
 * Lists the selected endpoint's cameras and lets the user register a new one or retire an existing
 * one. Each write runs inside a dialog whose primary action calls the API and hands any refusal
 * back to the dialog. Every load goes through LoadAsync. On most failures it keeps the last good
 * rows under a stale-data warning, or shows a full failure state when no rows exist. Two
 * cancellation sources are shared across methods, one for the current list load and one for the
 * current write; each new operation cancels the previous one, and unloading cancels both. When the
 * language changes, the row views are rebuilt from the stored rows.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Controls;
using Ixtelio.Desktop.Foundation;
using Ixtelio.Desktop.Kit;
using Ixtelio.Desktop.Kit.Controls;
using Ixtelio.Shared.Kernel;

namespace Ixtelio.Surveillance.Desktop;

/// <summary>The selected endpoint's cameras: lists them, registers a
/// new camera and retires one after confirmation.</summary>
public sealed partial class CamerasPage : IxtelioReadPage
{
    readonly SurveillanceApi _api;
    readonly IIxtelioStrings _strings;
    /// <summary>
    /// The in-flight list load; a newer load cancels it and takes its place, so a late result from
    /// an older load is discarded.
    /// </summary>
    CancellationTokenSource? _attempt;
    /// <summary>
    /// Token source of the most recent write call; starting another write cancels the earlier one.
    /// </summary>
    CancellationTokenSource? _write;
    /// <summary>
    /// The last successfully listed cameras, kept across failed loads so the list can stay visible
    /// with a stale notice.
    /// </summary>
    IReadOnlyList<CameraRow> _rows = [];

    public CamerasPage(SurveillanceApi api, IIxtelioStrings strings)
    {
        InitializeComponent();
        _api = api;
        _strings = strings;
        Loaded += OnLoaded;
        Unloaded += (_, _) =>
        {
            _attempt?.Cancel();
            _write?.Cancel();
        };
        // Search matches each row's accessible name; any item that is not a CameraRowView matches
        // only as an empty string.
        ReadList.SearchText = row => row is CameraRowView view ? view.AccessibleName : string.Empty;
        ReadList.RetryRequested += async (_, _) =>
        {
            await LoadAsync();
            FocusContent();
        };
        ApplyLanguage();
    }

    public void ApplyLanguage()
    {
        Header.Title = _strings.Get("nav_endpoints");
        Header.Subtitle = _strings.Get("local_cameras_subtitle");
        Header.Count = string.Empty;
        RefreshButton.Label = _strings.Get("common_refresh");
        RegisterText.Text = _strings.Get("local_camera_register");
        AutomationProperties.SetName(RegisterButton, _strings.Get("local_camera_register"));
        ReadList.SetTexts(new IxtelioReadListTexts(
            _strings.Get("nav_endpoints"), _strings.Get("local_read_search"),
            _strings.Get("local_read_search_hint"), _strings.Get("local_read_clear"),
            _strings.Get("state_loading"), _strings.Get("state_loadingbody"),
            _strings.Get("local_read_count"), _strings.Get("local_read_more"),
            _strings.Get("state_empty_title"), _strings.Get("state_empty_body"), "camera-off",
            _strings.Get("local_read_no_result_title"), _strings.Get("local_read_no_result_body"),
            _strings.Get("state_error_title"), _strings.Get("state_error_body"), _strings.Get("state_retry")));
        // Existing rows are projected again so their texts follow the new language, because views
        // are localized only when built; a standing failure re-raises the stale notice in the new
        // language.
        if (_rows.Count > 0)
        {
            ReadList.ShowRows(Views());
            if (_failureKind is not null)
                ReadList.ShowNotice(_strings.Get("state_offline_title"), StaleMessage(), IxtelioTone.Warn);
        }
        else
        {
            ShowFailureOrLoading();
        }
    }

    void OnPageSizeChanged(object sender, SizeChangedEventArgs e)
    {
        // At compact width the actions become icon-only; their
        // accessible names stay.
        var narrow = e.NewSize.Width < IxtelioToken.Value("IxtelioBreakpointMobile");
        RefreshButton.ShowsLabel = !narrow;
        RegisterText.Visibility = narrow ? Visibility.Collapsed : Visibility.Visible;
        // At narrow width both buttons keep at least the shell's minimum target size; zero removes
        // that minimum at wider sizes.
        RefreshButton.MinWidth = narrow ? IxtelioToken.Value("IxtelioShellTargetMinimum") : 0;
        RegisterButton.MinWidth = narrow ? IxtelioToken.Value("IxtelioShellTargetMinimum") : 0;
    }

    async void OnRegister(object sender, RoutedEventArgs e)
    {
        ClearNotice();
        // Disabled while the kinds are fetched, so a repeated click cannot open a second dialog.
        RegisterButton.IsEnabled = false;
        // The kinds are fetched before the form opens so that the form offers the server's kinds.
        var listed = await _api.ListKindsAsync(WriteToken());
        RegisterButton.IsEnabled = true;
        if (!listed.Succeeded)
        {
            // A sign-in the host still requires shows nothing here; any
            // other failure shows its message.
            if (listed.Failure?.Kind != ApiFailureKind.Unauthorized)
                ShowNotice(ReadFailureText.WriteMessage(listed.Failure, _strings, "local_camera_forbidden_write"), IxtelioTone.Bad);
            return;
        }
        await RegisterCameraAsync(listed.Value!);
    }

    async Task RegisterCameraAsync(IReadOnlyList<string> kinds)
    {
        var form = new RegisterCameraForm(_strings);
        form.SetKinds(kinds);
        var saved = await new IxtelioDialog(XamlRoot)
        {
            Title = _strings.Get("local_camera_register_title"),
            Body = _strings.Get("local_camera_register_body"),
            PrimaryLabel = _strings.Get("local_camera_save"),
            CloseLabel = _strings.Get("common_cancel"),
            BusyLabel = _strings.Get("local_camera_saving"),
            Content = form,
            PrimaryAction = async () =>
            {
                // An invalid form returns NotReady, which makes no API call and leaves the user in
                // the dialog to correct it.
                if (form.Validate() is not null)
                    return IxtelioDialogResult.NotReady;
                // A refusal's message is returned to the dialog instead of the page's notice bar.
                var result = await _api.CreateCameraAsync(form.CameraName, form.Kind, form.Location, WriteToken());
                return result.Succeeded ? IxtelioDialogResult.Ok
                    : IxtelioDialogResult.Refused(ReadFailureText.WriteMessage(result.Failure, _strings, "local_camera_forbidden_write"));
            },
        }.ShowAsync();
        // A success notice and reload follow only a Succeeded outcome.
        if (saved == IxtelioDialogOutcome.Succeeded)
        {
            ShowNotice(_strings.Format("local_camera_registered", form.CameraName), IxtelioTone.Ok);
            await LoadAsync();
        }
    }

    async void OnRefresh(object sender, RoutedEventArgs e) => await LoadAsync();

    async Task RetireAsync(CameraRow row)
    {
        ClearNotice();
        var outcome = await new IxtelioDialog(XamlRoot)
        {
            Title = _strings.Format("local_camera_retire_title", row.Name),
            Body = _strings.Get("local_camera_retire_body"),
            PrimaryLabel = _strings.Get("local_camera_retire_confirm"),
            CloseLabel = _strings.Get("common_cancel"),
            DefaultButton = ContentDialogButton.Close,
            Destructive = true,
            BusyLabel = _strings.Get("local_camera_retiring"),
            PrimaryAction = async () =>
            {
                var result = await _api.RetireCameraAsync(row.Id, WriteToken());
                return result.Succeeded ? IxtelioDialogResult.Ok
                    : IxtelioDialogResult.Refused(ReadFailureText.WriteMessage(result.Failure, _strings, "local_camera_forbidden_write"));
            },
        }.ShowAsync();
        if (outcome == IxtelioDialogOutcome.Succeeded)
        {
            ShowNotice(_strings.Format("local_camera_retired", row.Name), IxtelioTone.Ok);
            await LoadAsync();
        }
    }

    public void FocusContent()
    {
        // Falls back to the Refresh button when the list reports it could not take focus.
        if (ReadList.FocusContent()) return;
        RefreshButton.Focus(FocusState.Programmatic);
    }

    async void OnLoaded(object sender, RoutedEventArgs e)
    {
        // Loaded can fire again when the page is re-attached; only the first load fetches, later
        // refreshes are explicit. A load cut off by leaving the page left it busy and runs again.
        if (_loadedOnce && !RefreshButton.IsBusy) return;
        _loadedOnce = true;
        await LoadAsync();
    }

    async Task LoadAsync()
    {
        _attempt?.Cancel();
        var attempt = new CancellationTokenSource();
        _attempt = attempt;
        // The loading skeleton appears only when nothing is shown yet; a refresh over an existing
        // list keeps the rows visible.
        var hadRows = _rows.Count > 0;
        RefreshButton.IsBusy = true;
        if (!hadRows) ReadList.ShowLoading();
        var result = await _api.ListCamerasAsync(attempt.Token);
        // A cancelled or superseded attempt exits before touching any page state. For example,
        // after two quick refreshes the second call cancels the first, and only the second result
        // updates the list.
        if (attempt.IsCancellationRequested || !ReferenceEquals(attempt, _attempt)) return;
        RefreshButton.IsBusy = false;
        if (result.Succeeded)
        {
            _rows = result.Value ?? [];
            _failureKind = null;
            _failureMessage = null;
            // Recorded as the last confirmed time that StaleMessage reports after a later failure.
            _lastConfirmedUtc = IxtelioDateTime.UtcNow();
            ReadList.ClearNotice();
            ReadList.ShowRows(Views());
        }
        else if (result.Failure?.Kind is ApiFailureKind.Unauthorized or ApiFailureKind.RouteMiscontract)
        {
            // Re-probe/sign-in did not replay: leave the page as is.
        }
        else
        {
            // The failure kind and message are stored so that ApplyLanguage can render them again
            // in another language.
            _failureKind = result.Failure?.Kind;
            _failureMessage = result.Failure?.Message;
            if (_rows.Count > 0)
                ReadList.ShowNotice(_strings.Get("state_offline_title"), StaleMessage(), IxtelioTone.Warn);
            else
                ShowFailureOrLoading();
        }
    }

    /// <summary>Shows the current failure when there is one, otherwise
    /// the loading skeleton; used after the language changes so the
    /// page never reverts to loading while a failure stands.</summary>
    void ShowFailureOrLoading()
    {
        // With no recorded failure, the skeleton stands in for the rows that have not arrived yet.
        if (_failureKind is not { } kind)
        {
            ReadList.ShowLoading();
            return;
        }

        var failure = ReadFailureText.For(kind, _failureMessage, _strings, ReadFailureWords.Cameras);
        ReadList.ShowFailure(kind, IxtelioFailureWords.From(_strings, failure.Title, failure.Body, failure.Retry));
    }

    /// <summary>
    /// Views are built fresh from the stored rows each time, with a retire command bound to each
    /// row.
    /// </summary>
    IReadOnlyList<object> Views() => CameraRowProjection.Build(_rows, _strings, RetireCommandFor);

    /// <summary>The row's retire action, bound to the row's own id.</summary>
    ICommand RetireCommandFor(CameraRow row)
        => new IxtelioCommand(_ => _ = RetireAsync(row));

    CancellationToken WriteToken()
    {
        // Every write call takes a new token, so only the latest write can still complete
        // uncancelled.
        _write?.Cancel();
        _write = new CancellationTokenSource();
        return _write.Token;
    }

    void ShowNotice(string message, IxtelioTone tone)
    {
        NoticeBar.Tone = tone;
        NoticeBar.Message = message;
        NoticeBar.IsOpen = true;
    }

    void ClearNotice() => NoticeBar.IsOpen = false;

    string StaleMessage()
        => ReadFailureText.Stale(_lastConfirmedUtc, _strings, "local_cameras_stale_at", "local_cameras_stale", "local_cameras_never_seen");
}
