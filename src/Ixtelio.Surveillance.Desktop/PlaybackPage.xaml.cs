/*
 * Plays back what a camera recorded. The cameras list on the left; choosing one lists its
 * recordings on the right, and playing one opens its media through the authenticated channel.
 * Choosing another camera, stopping or leaving the page ends playback. The cameras and the chosen
 * camera's recordings are kept, so a language change rebuilds both lists without a new read.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Controls;
using Ixtelio.Desktop.Foundation;
using Ixtelio.Desktop.Kit;
using Ixtelio.Desktop.Kit.Controls;
using Ixtelio.Shared.Contracts.Surveillance;

namespace Ixtelio.Surveillance.Desktop;

public sealed partial class PlaybackPage : IxtelioReadPage
{
    /// <summary>
    /// Two reads feed the page: the camera list and the chosen camera's recordings. Each has its
    /// own cancellation source, so only the newest attempt of each may write to the page, and a
    /// third source guards playback. LoadAsync and ChooseAsync store a result or a failure in
    /// fields and then call ShowCameras or ShowRecordings, which choose between rows, loading and
    /// failure from those fields alone, so ApplyLanguage can redraw without reading again.
    /// PlayAsync and ChooseAsync call Stop first, so the page holds at most one media resource, and
    /// a player source is disposed before another takes its place.
    /// </summary>
    private readonly SurveillanceApi _api;
    private readonly IIxtelioStrings _strings;
    /// <summary>Null until the first read succeeds.</summary>
    private IReadOnlyList<CameraRow>? _cameras;
    /// <summary>
    /// The newest camera read. LoadAsync cancels the one before it and later checks by reference,
    /// so only the latest reply lands.
    /// </summary>
    private CancellationTokenSource? _attempt;
    /// <summary>The camera whose recordings are listed, null before a choice.</summary>
    private CameraRow? _chosen;
    /// <summary>The chosen camera's recordings; null while they load or after their read failed.</summary>
    private IReadOnlyList<RecordingResponse>? _recordings;
    /// <summary>
    /// Set when the recordings read fails. ShowRecordings shows it only while _recordings is null.
    /// </summary>
    private ApiFailure? _recordingsFailure;
    /// <summary>
    /// The newest recordings read; ChooseAsync replaces it the same way LoadAsync replaces
    /// _attempt.
    /// </summary>
    private CancellationTokenSource? _recordingsAttempt;
    /// <summary>The newest play; stopping cancels it, so a late media reply is dropped.</summary>
    private CancellationTokenSource? _play;
    /// <summary>
    /// The recording in the viewer. ApplyLanguage uses it to retitle the viewer, and Stop clears
    /// it.
    /// </summary>
    private RecordingResponse? _playing;
    /// <summary>The media being played, released when playback ends.</summary>
    private IxtelioMediaResource? _media;

    /// <summary>
    /// Built fresh on each call, so ApplyLanguage picks up the current language. The arguments
    /// follow the IxtelioReadListTexts constructor's order, and the literal "camera-off" is passed
    /// unlocalized.
    /// </summary>
    private IxtelioReadListTexts CameraTexts() => new(
        _strings.Get("local_playback_cameras"), _strings.Get("local_read_search"),
        _strings.Get("local_read_search_hint"), _strings.Get("local_read_clear"),
        _strings.Get("state_loading"), _strings.Get("local_read_loading"),
        _strings.Get("local_read_count"), _strings.Get("local_read_more"),
        _strings.Get("state_empty_title"), _strings.Get("local_playback_cameras_empty"), "camera-off",
        _strings.Get("local_read_no_result_title"), _strings.Get("local_read_no_result_body"),
        _strings.Get("state_error_title"), _strings.Get("local_playback_failed"),
        _strings.Get("state_retry"));

    /// <summary>
    /// Once a camera is chosen, the title names it, which is why ChooseAsync calls this again after
    /// setting _chosen.
    /// </summary>
    private IxtelioReadListTexts RecordingTexts() => new(
        _chosen is null
            ? _strings.Get("local_playback_recordings")
            : _strings.Format("local_playback_recordings_for", _chosen.Name),
        _strings.Get("local_read_search"),
        _strings.Get("local_read_search_hint"), _strings.Get("local_read_clear"),
        _strings.Get("state_loading"), _strings.Get("local_read_loading"),
        _strings.Get("local_read_count"), _strings.Get("local_read_more"),
        _strings.Get("local_playback_recordings_empty"), _strings.Get("local_playback_recordings_empty_body"), "list",
        _strings.Get("local_read_no_result_title"), _strings.Get("local_read_no_result_body"),
        _strings.Get("state_error_title"), _strings.Get("local_playback_failed"),
        _strings.Get("state_retry"));

    public PlaybackPage(SurveillanceApi api, IIxtelioStrings strings)
    {
        InitializeComponent();
        _api = api;
        _strings = strings;
        Loaded += OnLoaded;
        // Leaving the tree cancels both reads and ends playback. A cancelled camera read returns
        // before clearing RefreshButton.IsBusy, and OnLoaded takes that busy flag as the cue to
        // read again.
        Unloaded += (_, _) =>
        {
            _attempt?.Cancel();
            _recordingsAttempt?.Cancel();
            Stop();
        };
        // Search matches the same sentence the row gives as its accessible name; any other row
        // type matches as empty.
        CameraList.SearchText = row => row is PlaybackCameraRow entry ? entry.AccessibleName : string.Empty;
        CameraList.RetryRequested += async (_, _) =>
        {
            await LoadAsync();
            FocusContent();
        };
        CameraList.RowActivated += (_, args) =>
        {
            if (args.Row is PlaybackCameraRow entry)
            {
                _ = ChooseAsync(entry.Camera);
            }
        };
        RecordingList.SearchText = row => row is PlaybackRecordingRow entry ? entry.AccessibleName : string.Empty;
        // A retry runs the whole choice again for the current camera, which also stops playback
        // and resets the recordings query.
        RecordingList.RetryRequested += async (_, _) =>
        {
            if (_chosen is not null)
            {
                await ChooseAsync(_chosen);
            }
        };
        RecordingList.RowActivated += (_, args) =>
        {
            // Only rows whose play button is visible start playback, so activating a failed or
            // released recording does nothing.
            if (args.Row is PlaybackRecordingRow { PlayVisibility: Visibility.Visible } entry)
            {
                _ = PlayAsync(entry.Recording);
            }
        };
        // With no cameras and no failure yet, this shows the camera list in its loading state; the
        // recordings stay untouched because nothing is chosen.
        ApplyLanguage();
    }

    public void ApplyLanguage()
    {
        Header.Title = _strings.Get("local_playback_title");
        Header.Subtitle = _strings.Get("local_playback_subtitle");
        RefreshButton.Label = _strings.Get("common_refresh");
        StopText.Text = _strings.Get("local_playback_stop");
        AutomationProperties.SetName(StopButton, StopText.Text);
        AutomationProperties.SetName(Player, _strings.Get("local_playback_player"));
        // The viewer title is rebuilt only while something plays, since it names the playing
        // recording.
        if (_playing is not null)
        {
            ViewerTitle.Text = ViewerText(_playing);
        }
        CameraList.SetTexts(CameraTexts());
        RecordingList.SetTexts(RecordingTexts());
        // Rows hold formatted strings, so both lists are rebuilt from the kept data in the new
        // language.
        ShowCameras();
        if (_chosen is not null)
        {
            ShowRecordings();
        }
    }

    public void FocusContent()
    {
        // The list returns false when it has nothing to focus; the refresh button then takes focus
        // so keyboard focus is not lost.
        if (!CameraList.FocusContent())
        {
            RefreshButton.Focus(FocusState.Programmatic);
        }
    }

    /// <summary>The shell is showing another section: playback stops.</summary>
    public void OnLeaving() => Stop();

    private async void OnLoaded(object sender, RoutedEventArgs e)
    {
        // Only the first Loaded reads; coming back to the page keeps the lists already shown. A
        // read cut off by leaving the page left it busy and runs again.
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

    private void OnChoose(object sender, RoutedEventArgs e)
    {
        // The Tag must equal the camera id in N format, 32 hex digits without hyphens. No match,
        // or no cameras loaded yet, does nothing.
        if (sender is Button { Tag: string key }
            && _cameras?.FirstOrDefault(camera => camera.Id.ToString("N") == key) is { } camera)
        {
            _ = ChooseAsync(camera);
        }
    }

    private void OnPlay(object sender, RoutedEventArgs e)
    {
        // Recording tags carry the "recording:" prefix before the id in N format, so a bare camera
        // id never matches here.
        if (sender is Button { Tag: string key }
            && _recordings?.FirstOrDefault(recording => "recording:" + recording.Id.ToString("N") == key) is { } recording)
        {
            _ = PlayAsync(recording);
        }
    }

    private void OnStop(object sender, RoutedEventArgs e)
    {
        Stop();
        // After stopping, focus goes to the recordings, or to the cameras when the recordings list
        // takes none.
        if (!RecordingList.FocusContent())
        {
            FocusContent();
        }
    }

    private async Task LoadAsync()
    {
        _attempt?.Cancel();
        var attempt = new CancellationTokenSource();
        _attempt = attempt;
        // Busy stays set until this attempt completes. A superseded or cancelled attempt leaves it
        // for the newer one to clear.
        RefreshButton.IsBusy = true;
        // With cameras shown, a refresh keeps them on screen instead of the loading state.
        if (_cameras is null) CameraList.ShowLoading();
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
            CameraList.ClearNotice();
            ShowCameras();
            return;
        }
        // The failure is stored even when cameras stay on screen; ShowCameras prefers the kept
        // cameras, so a later language change shows them rather than this failure.
        _failure = result.Failure;
        // With cameras on screen, the failure is a warning over them rather than in their place.
        if (_cameras is not null)
        {
            CameraList.ShowNotice(_strings.Get("state_offline_title"), _strings.Get("local_read_stale"), IxtelioTone.Warn);
        }
        else
        {
            ShowCameras();
        }
    }

    private void ShowCameras()
    {
        if (_cameras is not null)
        {
            CameraList.ShowRows(_cameras.Select(CameraRowFor).ToList());
            return;
        }
        // No cameras and no failure means the first read is still on its way.
        if (_failure is null)
        {
            CameraList.ShowLoading();
            return;
        }
        ShowFailure(CameraList, _failure);
    }

    private PlaybackCameraRow CameraRowFor(CameraRow camera)
    {
        // Compares ids, not instances, so the chosen mark survives a refresh that returns new
        // camera objects.
        var chosen = _chosen?.Id == camera.Id;
        // A blank location becomes empty, which collapses the location line and leaves it out of
        // the row's name. For example, a kind label "Dome" with location " Gate " gives "Dome ·
        // Gate".
        var location = string.IsNullOrWhiteSpace(camera.Location) ? string.Empty : camera.Location.Trim();
        var kind = CameraLabels.Kind(camera.Kind, _strings);
        return new PlaybackCameraRow(
            camera,
            camera.Name,
            kind,
            location,
            location.Length == 0 ? Visibility.Collapsed : Visibility.Visible,
            _strings.Get(chosen ? "local_playback_chosen" : "local_playback_choose"),
            _strings.Format(chosen ? "local_playback_chosen_named" : "local_playback_choose_named", camera.Name),
            "ChooseButton-" + camera.Id,
            _strings.Format(
                "local_playback_camera_name",
                camera.Name,
                location.Length == 0 ? kind : kind + " · " + location));
    }

    private async Task ChooseAsync(CameraRow camera)
    {
        // The recording of the camera before is no longer what the lists show.
        Stop();
        // Cancelling the earlier recordings read keeps a slow reply for the previous camera from
        // filling the list.
        _recordingsAttempt?.Cancel();
        var attempt = new CancellationTokenSource();
        _recordingsAttempt = attempt;
        _chosen = camera;
        // Clearing both result fields makes ShowRecordings show loading until this read returns.
        _recordings = null;
        _recordingsFailure = null;
        RecordingList.Visibility = Visibility.Visible;
        // The previous camera's query is cleared so it cannot filter the new list, and the texts
        // are set again because the title names the camera.
        RecordingList.ResetQuery();
        RecordingList.SetTexts(RecordingTexts());
        // Redraws the cameras so the chosen mark moves to this one.
        ShowCameras();
        ShowRecordings();
        // The API takes the id in D format, with hyphens, unlike the N format in the button tags.
        var result = await _api.RecordingsAsync(camera.Id.ToString("D"), attempt.Token);
        if (attempt.IsCancellationRequested || !ReferenceEquals(attempt, _recordingsAttempt))
        {
            return;
        }
        if (result.Succeeded)
        {
            _recordings = result.Value;
        }
        else
        {
            _recordingsFailure = result.Failure;
        }
        ShowRecordings();
        // Focus moves into the recordings once they, or their failure, are shown.
        RecordingList.FocusContent();
    }

    private void ShowRecordings()
    {
        if (_recordings is not null)
        {
            RecordingList.ShowRows(_recordings.Select(RecordingRowFor).ToList());
            return;
        }
        if (_recordingsFailure is null)
        {
            RecordingList.ShowLoading();
            return;
        }
        ShowFailure(RecordingList, _recordingsFailure);
    }

    private PlaybackRecordingRow RecordingRowFor(RecordingResponse recording)
    {
        // A recording that failed, or whose media the store has let go, has nothing to play.
        var failed = !string.IsNullOrWhiteSpace(recording.FailureReason);
        // A recording is playable only with no failure reason and no media release time; the
        // failure line shows whenever a reason exists.
        var playable = !failed && recording.MediaReleasedAtUtc is null;
        var state = _strings.Format(
            "local_playback_recorded",
            MomentText.Format(recording.StartedAtUtc?.UtcDateTime, _strings.Get("local_playback_unknown_time")));
        // States that NativeState.Label does not list show their raw name, and a missing end time
        // shows the unfinished text.
        var meta = _strings.Format(
            "local_playback_meta",
            NativeState.Label(_strings, recording.State) ?? recording.State,
            MomentText.Format(recording.EndedAtUtc?.UtcDateTime, _strings.Get("local_playback_unfinished")),
            recording.MediaBytes);
        var failure = failed ? _strings.Format("local_playback_failure", recording.FailureReason!) : string.Empty;
        // The accessible name joins only non-empty texts with ". ", so a recording without a
        // failure reads as state and meta alone.
        return new PlaybackRecordingRow(
            state,
            meta,
            failure,
            failed ? Visibility.Visible : Visibility.Collapsed,
            _strings.Get("local_playback_play"),
            playable ? Visibility.Visible : Visibility.Collapsed,
            "PlayButton-" + recording.Id,
            string.Join(". ", new[] { state, meta, failure }.Where(text => text.Length > 0)),
            recording);
    }

    private async Task PlayAsync(RecordingResponse recording)
    {
        // Stopping first cancels any pending open, so after two quick plays only the second
        // attempt is left in _play.
        Stop();
        var attempt = new CancellationTokenSource();
        _play = attempt;
        _playing = recording;
        // A notice left by an earlier failure closes as the new play starts.
        NoticeBar.IsOpen = false;
        ViewerTitle.Text = ViewerText(recording);
        ViewerPanel.Visibility = Visibility.Visible;
        var media = await _api.OpenRecordingMediaAsync(recording.Id.ToString("D"), attempt.Token);
        // A Stop or a newer play during the await cleared or replaced _play, and the media that
        // arrived is disposed here because nothing else will take it.
        if (!ReferenceEquals(attempt, _play))
        {
            // Stopped while opening: the late media is let go unplayed.
            media.Value?.Stream.Dispose();
            return;
        }
        if (!media.Succeeded)
        {
            // Stop hides the viewer before the notice explains the failure.
            Stop();
            ShowNotice(media.Failure);
            return;
        }
        // From here _media is owned by the page, and Stop disposes its stream.
        _media = media.Value!;
        var source = SurveillanceMedia.CreateRecording(_media);
        // A null source means the player could not take the media; ShowNotice(null) then shows the
        // stock playback error.
        if (source is null)
        {
            Stop();
            ShowNotice(null);
            return;
        }
        Player.Source = source;
        // With playback started, focus goes to the stop control.
        StopButton.Focus(FocusState.Programmatic);
    }

    private string ViewerText(RecordingResponse recording) => _strings.Format(
        "local_playback_playing",
        _chosen?.Name ?? string.Empty,
        MomentText.Format(recording.StartedAtUtc?.UtcDateTime, _strings.Get("local_playback_unknown_time")));

    /// <summary>Ends playback and releases its media. Safe to call when nothing plays.</summary>
    private void Stop()
    {
        _play?.Cancel();
        _play = null;
        _playing = null;
        // The source is detached from the player before it is disposed, and the media stream is
        // released after it; each step tolerates nothing playing.
        var source = Player.Source as IDisposable;
        Player.Source = null;
        source?.Dispose();
        ViewerPanel.Visibility = Visibility.Collapsed;
        _media?.Stream.Dispose();
        _media = null;
    }

    private void ShowFailure(IxtelioReadList list, ApiFailure failure)
    {
        // The kind picks the playback wording through ReadFailureText, which gives no retry label
        // for kinds such as Unauthorized.
        var text = ReadFailureText.For(failure.Kind, failure.Message, _strings, ReadFailureWords.Playback);
        list.ShowFailure(failure.Kind, IxtelioFailureWords.From(_strings, text.Title, text.Body, text.Retry));
    }

    /// <summary>A null failure is media the player could not take.</summary>
    private void ShowNotice(ApiFailure? failure)
    {
        // A cancelled open is dropped without a notice.
        if (failure?.Kind == ApiFailureKind.Cancelled)
        {
            return;
        }
        // Unplayable media has no failure kind, so it takes the stock error title and body with an
        // empty retry text.
        var text = failure is null
            ? new ReadFailure(
                _strings.Get(ReadFailureWords.Playback.ErrorTitle), _strings.Get(ReadFailureWords.Playback.ErrorBody), string.Empty)
            : ReadFailureText.For(failure.Kind, failure.Message, _strings, ReadFailureWords.Playback);
        NoticeBar.Title = text.Title;
        NoticeBar.Message = text.Body;
        NoticeBar.Tone = IxtelioTone.Bad;
        NoticeBar.IsOpen = true;
    }
}
