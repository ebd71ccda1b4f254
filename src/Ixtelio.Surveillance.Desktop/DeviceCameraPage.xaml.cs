/*
 * Shows a live preview from a local camera that has a color frame source, and lets the user pick
 * among several cameras and start or stop the preview. The page lists the camera groups when it
 * loads, builds the picker options and keeps the id of the selected group. ShowState is the one
 * place that records the current state and sets the status bar, the buttons and the preview's
 * visibility from it. Starting hands the chosen group to DeviceCameraPreview, which opens a shared
 * read-only capture, wraps its color source in a media player and reports opened or failed through
 * callbacks that the page runs on the UI thread. The page's running flag and the preview's
 * generation counter together make the result of a start that was stopped or replaced be ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Windows.Media.Capture;
using Windows.Media.Capture.Frames;
using Windows.Media.Core;
using Windows.Media.Playback;
using Ixtelio.Desktop.Foundation;
using Ixtelio.Desktop.Kit;
using Ixtelio.Desktop.Kit.Controls;

namespace Ixtelio.Surveillance.Desktop;

/// <summary>Live preview of a camera attached to this computer. The user picks the camera when
/// there is more than one, and starts and stops the preview.</summary>
public sealed partial class DeviceCameraPage : Page
{
    readonly IIxtelioStrings _strings;
    readonly DeviceCameraPreview _preview;

    /// <summary>
    /// Camera groups with at least one color source, in the order they were found; picker options
    /// and labels are built by position from this list.
    /// </summary>
    IReadOnlyList<MediaFrameSourceGroup> _groups = Array.Empty<MediaFrameSourceGroup>();
    /// <summary>
    /// Id of the group to start, null until the user picks one or a lone camera is selected
    /// automatically; it is compared ordinally with group ids.
    /// </summary>
    string? _selectedId;
    /// <summary>
    /// The last state passed to ShowState; Stop reads it to decide whether the status needs
    /// resetting.
    /// </summary>
    DeviceCameraState _state = DeviceCameraState.Stopped;
    /// <summary>
    /// True from the moment a start begins until it is stopped or fails; the start continuation and
    /// both media callbacks check it, so a result that arrives after Stop is dropped.
    /// </summary>
    bool _running;

    public DeviceCameraPage(IIxtelioStrings strings)
    {
        InitializeComponent();
        _strings = strings;
        _preview = new DeviceCameraPreview(Preview, OnMediaOpened, OnMediaFailed);
        DeviceSelect.SelectionChanged += OnDeviceChosen;
        // ApplyLanguage also fills the device picker and the status bar, so the constructor needs
        // no separate call for them.
        ApplyLanguage();
    }

    public void ApplyLanguage()
    {
        Header.Title = _strings.Get("local_devicecamera_title");
        Header.Subtitle = _strings.Get("local_devicecamera_subtitle");
        StartText.Text = _strings.Get("local_devicecamera_start");
        StopText.Text = _strings.Get("local_devicecamera_stop");
        PrivacyText.Text = _strings.Get("local_devicecamera_privacy");
        DeviceField.Label = _strings.Get("local_devicecamera_choose");
        DeviceField.Hint = _strings.Get("local_devicecamera_choosehint");
        DeviceSelect.PlaceholderText = _strings.Get("local_devicecamera_choose");
        Microsoft.UI.Xaml.Automation.AutomationProperties.SetName(StartButton, StartText.Text);
        Microsoft.UI.Xaml.Automation.AutomationProperties.SetName(StopButton, StopText.Text);
        Microsoft.UI.Xaml.Automation.AutomationProperties.SetName(
            Preview, _strings.Get("local_devicecamera_preview"));
        // Running these again rebuilds the fallback labels and the status message in the new
        // language.
        ApplyDevices();
        ShowState(_state);
    }

    public void FocusContent()
    {
        // Focus goes to the first useful control: Start when it is enabled, then the picker when
        // it is shown, otherwise the page itself.
        if (StartButton.IsEnabled) StartButton.Focus(FocusState.Programmatic);
        else if (DeviceSelect.Visibility == Visibility.Visible) DeviceSelect.Focus(FocusState.Programmatic);
        else Focus(FocusState.Programmatic);
    }

    async void OnLoaded(object sender, RoutedEventArgs e) =>
        await LoadDevicesAsync();

    void OnUnloaded(object sender, RoutedEventArgs e) => Stop();

    /// <summary>The preview borrows the page's own width at 16:9, within fixed bounds.</summary>
    void OnPageSizeChanged(object sender, SizeChangedEventArgs e) =>
        PreviewBorder.Height = Math.Clamp(Math.Max(0, e.NewSize.Width - 48) * 9.0 / 16.0, 160, 420);

    async Task LoadDevicesAsync()
    {
        // Any running preview is stopped first, because the groups it was started from are about
        // to be replaced.
        Stop();
        try
        {
            // Only groups with a color source are kept, to match the color source that StartAsync
            // looks for; a group with only infrared sources is dropped.
            _groups = (await MediaFrameSourceGroup.FindAllAsync())
                .Where(group => group.SourceInfos.Any(info => info.SourceKind == MediaFrameSourceKind.Color))
                .ToList();
        }
        catch (Exception)
        {
            // Any failure to list cameras is treated as having none, which ShowState then reports
            // as NoCamera.
            _groups = Array.Empty<MediaFrameSourceGroup>();
        }

        // Ids from an earlier enumeration may be gone, so the selection is cleared and
        // ApplyDevices picks a lone camera again; the picker shows none.
        _selectedId = null;
        // _selectedId is cleared first, so if this raises OnDeviceChosen, the comparison sees null
        // on both sides and returns early.
        DeviceSelect.SelectedValue = null;
        ApplyDevices();
        ShowState(_groups.Count == 0 ? DeviceCameraState.NoCamera : DeviceCameraState.Stopped);
    }

    void ApplyDevices()
    {
        // Labels come back in the same order as _groups, so labels[position] matches the option
        // built for that group.
        var names = _groups.Select(group => group.DisplayName).ToList();
        var labels = DeviceCameraChoices.Labels(
            names, position => _strings.Format("local_devicecamera_fallback", position));
        DeviceSelect.Options = _groups.Select((group, position) =>
            new IxtelioOption(labels[position], group.Id)).ToList();

        if (_groups.Count == 1)
        {
            // A lone camera has nothing to choose: select it and name it below.
            _selectedId = _groups[0].Id;
            // _selectedId already holds this id, so the equality check in OnDeviceChosen keeps
            // this from stopping anything.
            DeviceSelect.SelectedValue = _selectedId;
            DeviceSelect.Visibility = Visibility.Collapsed;
            AutomaticText.Text = _strings.Format("local_devicecamera_automatic", labels[0]);
            AutomaticText.Visibility = Visibility.Visible;
            return;
        }

        // With no cameras, both the picker and the automatic text are hidden, and the NoCamera
        // status explains the empty page.
        DeviceSelect.Visibility = _groups.Count > 1 ? Visibility.Visible : Visibility.Collapsed;
        AutomaticText.Visibility = Visibility.Collapsed;
    }

    void OnDeviceChosen(object? sender, EventArgs e)
    {
        if (string.Equals(_selectedId, DeviceSelect.SelectedValue, StringComparison.Ordinal))
            return;

        // Picking a different camera ends the current preview, and the user must press Start
        // again.
        Stop();
        _selectedId = DeviceSelect.SelectedValue;
        ShowState(_groups.Count == 0 ? DeviceCameraState.NoCamera : DeviceCameraState.Stopped);
    }

    async void OnStart(object sender, RoutedEventArgs e)
    {
        // The group is looked up by id on every click, so an id left over from an earlier listing
        // finds nothing and the click does nothing.
        var group = _groups.FirstOrDefault(candidate =>
            string.Equals(candidate.Id, _selectedId, StringComparison.Ordinal));
        if (group is null)
            return;

        // _running is set before the await, so a Stop or an unload during the start can clear it
        // and the code below then leaves the state alone.
        _running = true;
        ShowState(DeviceCameraState.Starting);
        try
        {
            // A false result after _running was cleared means Stop replaced this start, so the
            // Stopped state it set is kept. On success the state stays Starting until
            // OnMediaOpened sets Live.
            if (!await _preview.StartAsync(group) && _running)
            {
                _running = false;
                ShowState(DeviceCameraState.Failed);
            }
        }
        catch (Exception)
        {
            // Errors from opening the camera, such as denied access, end here; the preview is
            // stopped to release anything that was partly set up.
            _running = false;
            _preview.Stop();
            ShowState(DeviceCameraState.Failed);
        }
    }

    void OnStop(object sender, RoutedEventArgs e) => Stop();

    void OnMediaOpened() =>
        DispatcherQueue.TryEnqueue(() =>
        {
            // Opened may arrive after Stop, so only a start that is still running becomes Live.
            if (_running)
                ShowState(DeviceCameraState.Live);
        });

    void OnMediaFailed() =>
        DispatcherQueue.TryEnqueue(() =>
        {
            if (!_running)
                return;
            _running = false;
            _preview.Stop();
            ShowState(DeviceCameraState.Failed);
        });

    void Stop()
    {
        var wasRunning = _running;
        _running = false;
        _preview.Stop();
        // The status is reset only if something was running or starting, so calling Stop on unload
        // leaves a Failed or NoCamera message showing.
        if (wasRunning
            || _state is DeviceCameraState.Starting or DeviceCameraState.Live)
        {
            ShowState(_groups.Count == 0 ? DeviceCameraState.NoCamera : DeviceCameraState.Stopped);
        }
    }

    void ShowState(DeviceCameraState state)
    {
        _state = state;
        StatusBar.Tone = state switch
        {
            DeviceCameraState.Live => IxtelioTone.Ok,
            DeviceCameraState.Failed => IxtelioTone.Bad,
            DeviceCameraState.NoCamera => IxtelioTone.Warn,
            _ => IxtelioTone.Info,
        };
        StatusBar.Message = _strings.Get(DeviceCameraChoices.StatusKey(state));
        StatusBar.IsOpen = true;

        // Start is allowed only when a camera is selected and the state is Stopped or Failed, so
        // the user can retry straight away after a failure.
        var canStart = _selectedId is not null && _groups.Count > 0
            && state is DeviceCameraState.Stopped or DeviceCameraState.Failed;
        StartButton.IsEnabled = canStart;
        // These follow _running rather than the state, so during Starting the Stop button is
        // enabled and the element is shown before any frames arrive.
        StopButton.IsEnabled = _running;
        Preview.Visibility = _running ? Visibility.Visible : Visibility.Collapsed;
    }
}

/// <summary>One webcam, played into its element through a <c>MediaSource</c> built from the
/// camera's color frame source. No policy.</summary>
internal sealed class DeviceCameraPreview : IDisposable
{
    readonly MediaPlayerElement _surface;
    readonly Action _opened;
    readonly Action _failed;

    MediaCapture? _capture;
    MediaPlayer? _player;
    /// <summary>
    /// Every Stop increments this. StartAsync records it before its await and drops its capture if
    /// it has changed, which happens when Stop or another start ran in the meantime.
    /// </summary>
    int _generation;

    public DeviceCameraPreview(MediaPlayerElement surface, Action opened, Action failed)
    {
        _surface = surface;
        _opened = opened;
        _failed = failed;
    }

    public async Task<bool> StartAsync(MediaFrameSourceGroup group)
    {
        Stop();
        var generation = _generation;

        var capture = new MediaCapture();
        try
        {
            await capture.InitializeAsync(new MediaCaptureInitializationSettings
            {
                SourceGroup = group,

                // Never take over the device from another app: a camera in use stays in use
                // elsewhere, and this page only watches.
                SharingMode = MediaCaptureSharingMode.SharedReadOnly,

                StreamingCaptureMode = StreamingCaptureMode.Video,

                // A preview CPU-copy cannot drain behind a slow renderer.
                MemoryPreference = MediaCaptureMemoryPreference.Cpu,
            });

            var color = capture.FrameSources.Values.FirstOrDefault(
                candidate => candidate.Info.SourceKind == MediaFrameSourceKind.Color);
            // A changed generation means this start was replaced while InitializeAsync was
            // running, so the new capture is disposed and never stored.
            if (generation != _generation || color is null)
            {
                capture.Dispose();
                return false;
            }

            var player = new MediaPlayer
            {
                Source = MediaSource.CreateFromMediaFrameSource(color),
            };
            // The handlers are instance methods so that Stop can detach exactly these before
            // disposing the player.
            player.MediaOpened += OnOpened;
            player.MediaFailed += OnFailed;

            // The fields are set only after every check has passed, so Stop sees either a complete
            // player and capture or nothing.
            _capture = capture;
            _player = player;
            _surface.SetMediaPlayer(player);
            player.Play();
            return true;
        }
        catch (Exception)
        {
            capture.Dispose();
            // The error is rethrown so the page reports Failed; the capture is disposed here
            // because it was never stored in _capture.
            throw;
        }
    }

    public void Stop()
    {
        _generation++;

        var player = _player;
        var capture = _capture;
        _player = null;
        _capture = null;

        if (player is not null)
        {
            player.MediaOpened -= OnOpened;
            player.MediaFailed -= OnFailed;
            player.Pause();
            _surface.SetMediaPlayer(null);
            // The source is read before Source is cleared, since clearing it loses the reference
            // that has to be disposed.
            var source = player.Source as IDisposable;
            player.Source = null;
            source?.Dispose();
            player.Dispose();
        }
        else
        {
            // The element is still detached, which clears it after a start that never got as far
            // as creating a player.
            _surface.SetMediaPlayer(null);
        }

        // The capture is disposed last, after the player that read its frames has been released.
        capture?.Dispose();
    }

    public void Dispose() => Stop();

    void OnOpened(MediaPlayer sender, object args) => _opened();

    void OnFailed(MediaPlayer sender, MediaPlayerFailedEventArgs args) => _failed();
}
