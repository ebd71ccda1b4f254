/*
 * Lists the cameras a live session can watch and plays the one chosen. Watching opens a viewing
 * session on the host and plays its stream; stopping, choosing another camera or leaving the page
 * closes that session, so the host never holds a session nobody is looking at. The camera list is
 * kept, so a language change rebuilds the rows without a new read.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Controls;
using Ixtelio.Desktop.Foundation;
using Ixtelio.Desktop.Kit;
using Ixtelio.Desktop.Kit.Controls;
using Ixtelio.Shared.Contracts.Surveillance;

namespace Ixtelio.Surveillance.Desktop;

public sealed partial class LivePage : IxtelioReadPage
{
    private readonly SurveillanceApi _api;
    private readonly IIxtelioStrings _strings;
    /// <summary>Null until the first read succeeds.</summary>
    private IReadOnlyList<CameraRow>? _cameras;
    private CancellationTokenSource? _attempt;
    /// <summary>
    /// The newest watch; stopping cancels it, so a late open or stream reply is dropped.
    /// </summary>
    private CancellationTokenSource? _watch;
    /// <summary>The camera being opened or watched, null when none.</summary>
    private CameraRow? _watching;
    /// <summary>The open viewing session, null when none is held.</summary>
    private OpenedSessionResponse? _viewing;

    private IxtelioReadListTexts ListTexts() => new(
        _strings.Get("local_live_title"), _strings.Get("local_read_search"),
        _strings.Get("local_read_search_hint"), _strings.Get("local_read_clear"),
        _strings.Get("state_loading"), _strings.Get("local_read_loading"),
        _strings.Get("local_read_count"), _strings.Get("local_read_more"),
        _strings.Get("state_empty_title"), _strings.Get("local_live_empty_body"), "camera-off",
        _strings.Get("local_read_no_result_title"), _strings.Get("local_read_no_result_body"),
        _strings.Get("state_error_title"), _strings.Get("local_live_failed"),
        _strings.Get("state_retry"));

    public LivePage(SurveillanceApi api, IIxtelioStrings strings)
    {
        InitializeComponent();
        _api = api;
        _strings = strings;
        Loaded += OnLoaded;
        Unloaded += (_, _) =>
        {
            _attempt?.Cancel();
            Stop();
        };
        ReadList.SearchText = row => row is LiveCameraRow entry ? entry.AccessibleName : string.Empty;
        ReadList.RetryRequested += async (_, _) =>
        {
            await LoadAsync();
            FocusContent();
        };
        ReadList.RowActivated += (_, args) =>
        {
            if (args.Row is LiveCameraRow { CanWatch: true } entry)
            {
                _ = WatchAsync(entry.Id);
            }
        };
        ApplyLanguage();
    }

    public void ApplyLanguage()
    {
        Header.Title = _strings.Get("local_live_title");
        Header.Subtitle = _strings.Get("local_live_subtitle");
        RefreshButton.Label = _strings.Get("common_refresh");
        StopText.Text = _strings.Get("local_live_stop");
        AutomationProperties.SetName(StopButton, StopText.Text);
        AutomationProperties.SetName(Player, _strings.Get("local_live_player"));
        if (_watching is not null)
        {
            ViewerTitle.Text = _strings.Format(
                _viewing is null ? "local_live_opening" : "local_live_playing", _watching.Name);
        }
        ReadList.SetTexts(ListTexts());
        ShowRows();
    }

    public void FocusContent()
    {
        if (!ReadList.FocusContent())
        {
            RefreshButton.Focus(FocusState.Programmatic);
        }
    }

    /// <summary>The shell is showing another section: the stream stops and its session closes.</summary>
    public void OnLeaving() => Stop();

    private async void OnLoaded(object sender, RoutedEventArgs e)
    {
        // Only the first Loaded reads; coming back to the page keeps the list already shown. A read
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

    private void OnWatch(object sender, RoutedEventArgs e)
    {
        if (sender is Button { Tag: string key } && Guid.TryParse(key, out var id))
        {
            _ = WatchAsync(id);
        }
    }

    private void OnStop(object sender, RoutedEventArgs e)
    {
        Stop();
        FocusContent();
    }

    private async Task LoadAsync()
    {
        _attempt?.Cancel();
        var attempt = new CancellationTokenSource();
        _attempt = attempt;
        RefreshButton.IsBusy = true;
        // With cameras shown, a refresh keeps them on screen instead of the loading state.
        if (_cameras is null) ReadList.ShowLoading();
        var result = await _api.ListCamerasAsync(attempt.Token);
        // A newer load or unloading replaced this attempt; it owns the page now.
        if (attempt.IsCancellationRequested || !ReferenceEquals(attempt, _attempt))
        {
            return;
        }
        RefreshButton.IsBusy = false;
        if (result.Succeeded)
        {
            _cameras = result.Value;
            _failure = null;
            ReadList.ClearNotice();
            ShowRows();
            return;
        }
        _failure = result.Failure;
        // With cameras on screen, the failure is a warning over them rather than in their place.
        if (_cameras is not null)
        {
            ReadList.ShowNotice(_strings.Get("state_offline_title"), _strings.Get("local_read_stale"), IxtelioTone.Warn);
        }
        else
        {
            ShowRows();
        }
    }

    private void ShowRows()
    {
        if (_cameras is not null)
        {
            ReadList.ShowRows(_cameras.Select(Row).ToList());
            return;
        }
        // No cameras and no failure means the first read is still on its way.
        if (_failure is null)
        {
            ReadList.ShowLoading();
            return;
        }
        var text = ReadFailureText.For(_failure.Kind, _failure.Message, _strings, ReadFailureWords.Live);
        ReadList.ShowFailure(_failure.Kind, IxtelioFailureWords.From(_strings, text.Title, text.Body, text.Retry));
    }

    private LiveCameraRow Row(CameraRow camera)
    {
        var watching = _watching?.Id == camera.Id;
        // A retired camera has no stream left to watch.
        var canWatch = camera.ConnectionState != "Retired";
        var never = _strings.Get("local_cameras_never_seen");
        var location = string.IsNullOrWhiteSpace(camera.Location) ? string.Empty : camera.Location.Trim();
        var kind = CameraLabels.Kind(camera.Kind, _strings);
        var lastSeen = camera.LastSeenAtUtc is null
            ? never
            : _strings.Format("local_cameras_lastseen", MomentText.Format(camera.LastSeenAtUtc, never));
        var (labelKey, nameKey) = watching ? ("local_live_watching", "local_live_watching_named")
            : canWatch ? ("local_live_watch", "local_live_watch_named")
            : ("local_live_unavailable", "local_live_unavailable_named");
        var watchLabel = _strings.Get(labelKey);
        return new LiveCameraRow(
            camera.Id,
            camera.Name,
            kind,
            location,
            location.Length == 0 ? Visibility.Collapsed : Visibility.Visible,
            lastSeen,
            watchLabel,
            _strings.Format(nameKey, camera.Name),
            "WatchButton-" + camera.Id,
            canWatch && !watching,
            _strings.Format(
                "local_live_row_name",
                camera.Name,
                location.Length == 0 ? kind : kind + " · " + location,
                lastSeen,
                watchLabel));
    }

    private async Task WatchAsync(Guid id)
    {
        if (_cameras?.FirstOrDefault(camera => camera.Id == id) is not { } camera)
        {
            return;
        }
        // Choosing another camera ends the session of the one before.
        Stop();
        var attempt = new CancellationTokenSource();
        _watch = attempt;
        _watching = camera;
        NoticeBar.IsOpen = false;
        ViewerTitle.Text = _strings.Format("local_live_opening", camera.Name);
        ViewerPanel.Visibility = Visibility.Visible;
        ShowRows();
        var opened = await _api.OpenViewingAsync(camera.Id.ToString("D"), attempt.Token);
        if (!ReferenceEquals(attempt, _watch))
        {
            // Stopped while opening: a session the host opened anyway is closed at once.
            if (opened.Succeeded)
            {
                Close(opened.Value!);
            }
            return;
        }
        if (!opened.Succeeded)
        {
            Stop();
            ShowFailure(opened.Failure);
            return;
        }
        _viewing = opened.Value!;
        var source = await SurveillanceMedia.CreateLiveAsync(_viewing.HlsUrl, _viewing.MediaToken, attempt.Token);
        if (!ReferenceEquals(attempt, _watch))
        {
            // Stop has already closed the session; the late stream is let go unplayed.
            source?.Dispose();
            return;
        }
        if (source is null)
        {
            Stop();
            ShowFailure(null);
            return;
        }
        Player.Source = source;
        ViewerTitle.Text = _strings.Format("local_live_playing", camera.Name);
        StopButton.Focus(FocusState.Programmatic);
    }

    /// <summary>
    /// Ends whatever is being watched: the open is abandoned, the stream stops and the host's
    /// session closes. Safe to call when nothing is watched.
    /// </summary>
    private void Stop()
    {
        _watch?.Cancel();
        _watch = null;
        var viewing = _viewing;
        _viewing = null;
        var watched = _watching is not null;
        _watching = null;
        var source = Player.Source as IDisposable;
        Player.Source = null;
        source?.Dispose();
        ViewerPanel.Visibility = Visibility.Collapsed;
        if (viewing is not null)
        {
            Close(viewing);
        }
        if (watched)
        {
            ShowRows();
        }
    }

    /// <summary>
    /// The close is not tied to the page's cancellation: it has to reach the host even when the
    /// page is leaving.
    /// </summary>
    private void Close(OpenedSessionResponse viewing)
        => _ = _api.CloseViewingAsync(viewing.SessionId.ToString("D"), CancellationToken.None);

    /// <summary>A null failure is a stream that would not open.</summary>
    private void ShowFailure(ApiFailure? failure)
    {
        if (failure?.Kind == ApiFailureKind.Cancelled)
        {
            return;
        }
        var text = failure is null
            ? new ReadFailure(
                _strings.Get(ReadFailureWords.Live.ErrorTitle), _strings.Get(ReadFailureWords.Live.ErrorBody), string.Empty)
            : ReadFailureText.For(failure.Kind, failure.Message, _strings, ReadFailureWords.Live);
        NoticeBar.Title = text.Title;
        NoticeBar.Message = text.Body;
        NoticeBar.Tone = IxtelioTone.Bad;
        NoticeBar.IsOpen = true;
    }
}
