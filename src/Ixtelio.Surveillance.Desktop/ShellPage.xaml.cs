/*
 * Hosts the signed-in shell. It loads tenant branding, fetches the capability menu, turns it into
 * navigation destinations and swaps the matching page into Shell.PageContent. While the menu is
 * loading, has failed or is empty, or the chosen section is no longer offered, one shared state
 * view stands in for page content. Its retry button either reloads the menu or opens the first
 * offered section. Pages are built once, some in the constructor and the rest on first visit, and
 * kept so ApplyLanguage can relabel all of them. LeaveCurrent must run before _currentId changes
 * so live and playback pages are told they are being left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Ixtelio.Desktop.Foundation;
using Ixtelio.Desktop.Kit;
using Ixtelio.Desktop.Kit.Controls;
using Ixtelio.Shared.Contracts.Surveillance;
namespace Ixtelio.Surveillance.Desktop;

public sealed partial class ShellPage : Page
{
    /// <summary>
    /// These ids are compared with the ids SurveillanceDestinations.Build offers. An id matching
    /// none of them makes OnDestinationSelected only set _hasChosen and possibly call LeaveCurrent,
    /// leaving _currentId and the content unchanged.
    /// </summary>
    private const string CamerasDestination = "cameras";
    private const string LiveDestination = "live";
    private const string PlaybackDestination = "playback";
    private const string DeviceCameraDestination = "devicecamera";
    private const string KycDestination = "kyc";
    private const string PeopleDestination = "people";
    private const string InvestigationsDestination = "investigations";
    private const string AccessDestination = "access";
    private const string AlarmsDestination = "alarms";
    private const string AnalyticsDestination = "analytics";
    private const string ZonesDestination = "zones";
    private const string NasDestination = "nas";
    private const string NotificationsDestination = "notifications";
    private const string EventsDestination = "events";
    private const string HealthDestination = "health";
    private const string PlacesDestination = "places";
    private const string LayoutsDestination = "layouts";
    private const string PatrolDestination = "patrol";
    private const string WallDestination = "wall";
    private const string ReportsDestination = "reports";
    private const string DevicesDestination = "devices";
    private const string AppLockDestination = "applock";
    private const string SharingDestination = "sharing";
    private readonly SurveillanceApi _api;
    private readonly SessionStore _session;
    private readonly IIxtelioStrings _strings;
    private readonly Action _signOut;
    private readonly Action<ElementTheme> _setTheme;
    private readonly Func<ElementTheme> _getTheme;
    private readonly CamerasPage _cameras;
    private readonly DeviceCameraPage _deviceCamera;
    private readonly AppLockSettingsPage _appLock;
    /// <summary>
    /// Read pages and list pages are created on first visit and cached by destination id, so a
    /// revisit gets the same instance and ApplyLanguage reaches every page made so far.
    /// </summary>
    private readonly Dictionary<string, NativeReadPage> _native = new();
    private readonly Dictionary<string, NativeListPage> _lists = new();
    private KycPage? _kyc;
    private PeoplePage? _people;
    private LivePage? _live;
    private PlaybackPage? _playback;
    /// <summary>
    /// Starts at cameras, so the first applied menu shows cameras if it is offered. An empty string
    /// means no destination.
    /// </summary>
    private string _currentId = CamerasDestination;
    /// <summary>
    /// Becomes true on any pass through OnDestinationSelected, including ShowCurrent's. After that,
    /// a current id missing from a rebuilt menu shows the unavailable state instead of silently
    /// jumping to the first entry.
    /// </summary>
    private bool _hasChosen;
    private IReadOnlyList<CapabilityMenuEntry>? _menu;
    /// <summary>
    /// Each holds the newest branding load and menu fetch. Each new attempt cancels and replaces
    /// its predecessor, and Unloaded cancels both, so a stale response returns without touching the
    /// UI.
    /// </summary>
    private CancellationTokenSource? _brand;
    private CancellationTokenSource? _menuAttempt;
    /// <summary>
    /// Holds the first offered id only while the section-unavailable state is up. OnMenuRetry uses
    /// it to decide between opening that section and reloading the menu; the failure and empty
    /// states set it back to null.
    /// </summary>
    private string? _unavailableFirstId;
    private readonly IxtelioStateView _menuState = new();

    public ShellPage(
        SurveillanceApi api,
        SessionStore session,
        IIxtelioStrings strings,
        Action signOut,
        Action<ElementTheme> setTheme,
        Func<ElementTheme> getTheme)
    {
        InitializeComponent();
        _api = api;
        _session = session;
        _strings = strings;
        _signOut = signOut;
        _setTheme = setTheme;
        _getTheme = getTheme;
        _cameras = new CamerasPage(api, strings);
        _deviceCamera = new DeviceCameraPage(strings);
        _appLock = new AppLockSettingsPage(api, strings);
        Shell.PersonEmail = session.Email ?? string.Empty;

        // The state view is the content from the start, so something is shown before OnLoaded
        // runs.
        Shell.PageContent = _menuState;
        _menuState.RetryRequested += (_, _) => OnMenuRetry();
        // At this point _menu is still null, so the ApplyMenu call at the end of ApplyLanguage
        // returns at once and only labels and pages are set.
        ApplyLanguage();
        Shell.DestinationSelected += OnDestinationSelected;
        Shell.SkipRequested += (_, _) => FocusCurrent();
        Shell.SignOutRequested += (_, _) => _signOut();
        Shell.LanguageSelected += (_, language) => _strings.SetLanguage(language);
        Shell.ThemeToggled += (_, dark) => _setTheme(dark ? ElementTheme.Dark : ElementTheme.Light);
        Loaded += OnLoaded;
        Unloaded += (_, _) =>
        {
            _brand?.Cancel();
            _menuAttempt?.Cancel();
        };
    }

    private async void OnLoaded(object sender, RoutedEventArgs e)
    {
        _brand?.Cancel();
        var branding = _brand = new CancellationTokenSource();
        // A null tenant leaves the shell's branding as it was, and the menu still loads below.
        var tenant = (await _api.PublicTenantAsync(branding.Token)).Value;
        // Unloading, or a newer Loaded, cancelled this one; the next Loaded loads the menu.
        if (branding.IsCancellationRequested)
        {
            return;
        }
        if (tenant is not null)
        {
            // The brand's own display name is used when present; otherwise the tenant's display
            // name is.
            var brand = TenantBrand.Resolve(
                tenant.Brand.DisplayName ?? tenant.DisplayName,
                tenant.Brand.LogoUrl,
                tenant.Brand.Colours);
            Shell.SetBrand(brand, brand.LogoUri(_api.Origin));
        }
        // The menu is fetched only after branding, in sequence, on the same Loaded pass.
        await LoadMenuAsync();
    }

    private async Task LoadMenuAsync()
    {
        // Cancelling the previous attempt lets only the newest fetch apply its result.
        _menuAttempt?.Cancel();
        var attempt = new CancellationTokenSource();
        _menuAttempt = attempt;
        ShowMenuLoading();
        var reading = await _api.MenuAsync(attempt.Token);
        // Both checks are needed: cancellation covers Unloaded, and the reference check rejects
        // any attempt that is no longer the stored one.
        if (attempt.IsCancellationRequested || !ReferenceEquals(attempt, _menuAttempt))
        {
            return;
        }
        if (reading.Succeeded)
        {
            // A successful read with no value becomes an empty list, which ApplyMenu turns into
            // the empty state.
            _menu = reading.Value ?? System.Array.Empty<CapabilityMenuEntry>();
            ApplyMenu();
            return;
        }
        // A cancelled read leaves the loading view in place; whatever cancelled it is expected to
        // replace that view.
        if (reading.Failure.Kind == ApiFailureKind.Cancelled)
        {
            return;
        }
        // Clearing _menu stops a later ApplyLanguage from rebuilding a stale menu over the failure
        // view.
        _menu = null;
        ShowMenuFailure();
    }

    private void ApplyMenu()
    {
        if (_menu is null)
        {
            return;
        }
        // The destinations are rebuilt from the stored menu on every call, so their labels follow
        // the current language.
        var reading = SurveillanceDestinations.Build(_strings, _menu);
        Shell.Destinations = reading.Offered;
        // Example: with "cameras" current but not offered and nothing chosen yet, _currentId
        // becomes the first offered id, such as "live". If the user had picked "alarms" and it
        // disappears, the unavailable state is shown instead.
        if (_currentId.Length == 0
            || !reading.Offered.Any(entry => entry.Id == _currentId))
        {
            if (_hasChosen)
            {
                ShowSectionUnavailable(reading.Offered);
                return;
            }
            _currentId = reading.Offered.FirstOrDefault()?.Id ?? string.Empty;
        }
        // _currentId is still empty here only when the menu offers no destinations at all.
        if (_currentId.Length == 0)
        {
            ShowMenuEmpty();
            return;
        }
        // ShowCurrent goes through OnDestinationSelected, which sets _hasChosen. From the first
        // successful apply on, a missing destination therefore shows the unavailable state.
        ShowCurrent();
    }

    private void ShowCurrent()
    {
        Shell.SelectedId = _currentId;
        // Reusing the selection handler means programmatic navigation creates, caches and focuses
        // pages exactly as a user click does.
        OnDestinationSelected(this, _currentId);
    }

    private void ShowMenuLoading()
    {
        // Emptying the destinations hides navigation while loading, so no section can be picked
        // from a menu about to be replaced.
        Shell.Destinations = System.Array.Empty<IxtelioDestination>();
        Shell.SelectedId = string.Empty;
        _menuState.Kind = IxtelioStateKind.Loading;
        _menuState.Title = _strings.Get("local_menu_loading");
        _menuState.Body = _strings.Get("local_menu_loading_body");
        _menuState.RetryLabel = string.Empty;
        Shell.PageContent = _menuState;
    }

    private void ShowMenuFailure()
    {
        Shell.Destinations = System.Array.Empty<IxtelioDestination>();
        Shell.SelectedId = string.Empty;
        // Clearing this makes the retry button reload the menu rather than open a section.
        _unavailableFirstId = null;
        _menuState.Kind = IxtelioStateKind.Error;
        _menuState.Icon = "error";
        _menuState.Title = _strings.Get("local_menu_failed_title");
        _menuState.Body = _strings.Get("local_menu_failed_body");
        _menuState.RetryLabel = _strings.Get("state_retry");
        Shell.PageContent = _menuState;
    }

    private void ShowMenuEmpty()
    {
        Shell.SelectedId = string.Empty;
        _unavailableFirstId = null;
        _menuState.Kind = IxtelioStateKind.Empty;
        _menuState.Icon = "camera-off";
        _menuState.Title = _strings.Get("local_menu_empty_title");
        _menuState.Body = _strings.Get("local_menu_empty_body");
        _menuState.RetryLabel = string.Empty;
        Shell.PageContent = _menuState;
    }

    private void ShowSectionUnavailable(IReadOnlyList<IxtelioDestination> offered)
    {
        var first = offered.FirstOrDefault();
        Shell.SelectedId = string.Empty;
        // An empty offered list has no section to suggest, so the empty state is shown.
        if (first is null)
        {
            ShowMenuEmpty();
            return;
        }
        _unavailableFirstId = first.Id;
        _menuState.Kind = IxtelioStateKind.Error;
        _menuState.Icon = "camera-off";
        _menuState.Title = _strings.Get("local_menu_unavailable_title");
        _menuState.Body = _strings.Get("local_menu_unavailable_body");
        // The retry button is relabelled to open the first offered section by its label.
        _menuState.RetryLabel = _strings.Format("local_menu_unavailable_open", first.Label);
        Shell.PageContent = _menuState;
    }

    private void OnMenuRetry()
    {
        var first = _unavailableFirstId;
        if (first is not null)
        {
            _unavailableFirstId = null;
            // LeaveCurrent runs while _currentId still names the old page, so a live or playback
            // page gets OnLeaving.
            LeaveCurrent();
            _currentId = first;
            _hasChosen = true;
            ShowCurrent();
            return;
        }
        // The returned task is discarded; LoadMenuAsync puts its own loading, menu or failure
        // state on screen.
        _ = LoadMenuAsync();
    }

    /// <summary>
    /// Skip-to-content moves focus into the visible page. It falls back to cameras when nothing
    /// else matches, for example when _currentId is empty or the live page has not been created
    /// yet.
    /// </summary>
    private void FocusCurrent()
    {
        if (_currentId == LiveDestination && _live is not null)
        {
            _live.FocusContent();
            return;
        }
        if (_currentId == PlaybackDestination && _playback is not null)
        {
            _playback.FocusContent();
            return;
        }
        if (_currentId == DeviceCameraDestination)
        {
            _deviceCamera.FocusContent();
            return;
        }
        if (_currentId == KycDestination)
        {
            _kyc?.FocusContent();
            return;
        }
        if (_currentId == PeopleDestination)
        {
            _people?.FocusContent();
            return;
        }
        if (_native.TryGetValue(_currentId, out var nativePage))
        {
            nativePage.FocusContent();
            return;
        }
        if (_lists.TryGetValue(_currentId, out var listPage))
        {
            listPage.FocusContent();
            return;
        }
        _cameras.FocusContent();
    }

    private void LeaveCurrent()
    {
        // Only live and playback pages are notified when left; every other page is simply swapped
        // out.
        if (_currentId == LiveDestination)
        {
            _live?.OnLeaving();
        }
        else if (_currentId == PlaybackDestination)
        {
            _playback?.OnLeaving();
        }
    }

    private void OnDestinationSelected(object sender, string id)
    {
        _hasChosen = true;
        // Re-selecting the current id skips LeaveCurrent, so a live or playback page keeps running
        // while it is re-shown.
        if (id != _currentId)
        {
            LeaveCurrent();
        }
        if (id == CamerasDestination)
        {
            _currentId = CamerasDestination;
            // Cameras, device camera and app lock are shown without a FocusContent call here,
            // unlike the lazily created pages.
            Shell.PageContent = _cameras;
            return;
        }
        if (id == LiveDestination)
        {
            _currentId = LiveDestination;
            _live ??= new LivePage(_api, _strings);
            Shell.PageContent = _live;
            _live.FocusContent();
            return;
        }
        if (id == PlaybackDestination)
        {
            _currentId = PlaybackDestination;
            _playback ??= new PlaybackPage(_api, _strings);
            Shell.PageContent = _playback;
            _playback.FocusContent();
            return;
        }
        if (id == DeviceCameraDestination)
        {
            _currentId = DeviceCameraDestination;
            Shell.PageContent = _deviceCamera;
            return;
        }
        if (id == KycDestination)
        {
            _currentId = KycDestination;
            _kyc ??= new KycPage(_api, _strings);
            Shell.PageContent = _kyc;
            _kyc.FocusContent();
            return;
        }
        if (id == PeopleDestination)
        {
            _currentId = PeopleDestination;
            // The People page receives OpenKycFor so it can jump straight to a user's KYC review.
            _people ??= new PeoplePage(_api, _strings, OpenKycFor);
            Shell.PageContent = _people;
            _people.FocusContent();
            return;
        }
        if (id == AppLockDestination)
        {
            _currentId = AppLockDestination;
            Shell.PageContent = _appLock;
            return;
        }
        if (id == InvestigationsDestination
            || id == AccessDestination
            || id == AlarmsDestination
            || id == AnalyticsDestination
            || id == ZonesDestination
            || id == NasDestination
            || id == NotificationsDestination)
        {
            if (!_native.TryGetValue(id, out var nativePage))
            {
                nativePage = new NativeReadPage(_api, id, _strings);
                _native[id] = nativePage;
            }
            _currentId = id;
            Shell.PageContent = nativePage;
            nativePage.FocusContent();
            return;
        }
        if (id == EventsDestination
            || id == HealthDestination
            || id == PlacesDestination
            || id == PatrolDestination
            || id == LayoutsDestination
            || id == ReportsDestination
            || id == DevicesDestination
            || id == SharingDestination
            || id == WallDestination)
        {
            if (!_lists.TryGetValue(id, out var listPage))
            {
                listPage = new NativeListPage(_api, id, _strings);
                _lists[id] = listPage;
            }
            _currentId = id;
            Shell.PageContent = listPage;
            listPage.FocusContent();
        }
    }

    /// <summary>
    /// Mirrors the KYC branch of OnDestinationSelected, but also sets Shell.SelectedId and opens
    /// the review for the given user. It does not set _hasChosen.
    /// </summary>
    private void OpenKycFor(System.Guid userId)
    {
        if (_currentId != KycDestination)
        {
            // LeaveCurrent is skipped when KYC is already current, so no page is told it is left
            // when none is.
            LeaveCurrent();
        }
        _currentId = KycDestination;
        _kyc ??= new KycPage(_api, _strings);
        Shell.SelectedId = KycDestination;
        Shell.PageContent = _kyc;
        _kyc.OpenReview(userId);
        _kyc.FocusContent();
    }

    public void ApplyLanguage()
    {
        Shell.Labels = Labels();
        Shell.ActiveLanguage = _strings.Language;
        Shell.IsDarkTheme = _getTheme() == ElementTheme.Dark;
        _cameras.ApplyLanguage();
        _deviceCamera.ApplyLanguage();
        _appLock.ApplyLanguage();
        _live?.ApplyLanguage();
        _playback?.ApplyLanguage();
        _kyc?.ApplyLanguage();
        _people?.ApplyLanguage();
        // Only pages already created and cached are relabelled; pages made later get the language
        // at construction.
        foreach (var page in _native.Values)
        {
            page.ApplyLanguage();
        }
        foreach (var page in _lists.Values)
        {
            page.ApplyLanguage();
        }
        // Rebuilds the destinations with new labels and re-shows the current page or state. It
        // does nothing while _menu is null, that is before the first successful load or after a
        // failure.
        ApplyMenu();
    }

    private IxtelioShellLabels Labels()
    {
        // The person-menu label names the signed-in email when one is known; otherwise a generic
        // label is used.
        var email = _session.Email ?? string.Empty;
        return new IxtelioShellLabels(
            _strings.Get("local_shell_product"),
            _strings.Get("shell_navigation"),
            _strings.Get("app_skiptocontent"),
            _strings.Get("shell_opennavigation"),
            _strings.Get("shell_closenavigation"),
            email.Length == 0
                ? _strings.Get("shell_personmenu")
                : _strings.Format("shell_personmenufor", email),
            new IxtelioPersonMenuLabels(
                _strings.Get("shell_signedinas"),
                _strings.Get("shell_language"),
                _strings.Get("shell_english"),
                _strings.Get("shell_hindi"),
                _strings.Get("common_darktheme"),
                _strings.Get("signin_signout")));
    }

}
