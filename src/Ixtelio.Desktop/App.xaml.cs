/*
 * Runs the client's lifecycle. OnLaunched builds the shared session, API and window, then shows
 * the sign-in. A successful sign-in calls ShowShell, which shows a new shell and starts reading
 * the account's app-lock settings. Window activation events drive the lock check, which swaps the
 * shell for AppLockPage and back again. Session changes are logged as security events. Once the
 * shell has been shown and the session is no longer signed in, the window goes back to the
 * sign-in. Each Show method points _applyLanguage at the page it puts on screen.
 */
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Markup;
using Ixtelio.Desktop.Diagnostics;
using Ixtelio.Desktop.Foundation;
using Ixtelio.Desktop.Host;
using Ixtelio.Desktop.Kit;
using Ixtelio.Shared.Kernel;
using Ixtelio.Surveillance.Desktop;
using System.IO;
using System.Net.Http;
using Windows.ApplicationModel;
using Windows.Foundation;

namespace Ixtelio.Desktop;

/// <summary>
/// The desktop client for Ixtelio Surveillance. A thin shell: the window, the sign-in,
/// the shell, the app lock and the theme are wired here; the pages, the API and the
/// view models are the module's.
/// </summary>
public partial class App : global::Microsoft.UI.Xaml.Application
{
    /// <summary>
    /// The one SessionStore, handed to the API client and to every page. Its Changed event drives
    /// OnSessionChanged.
    /// </summary>
    private readonly SessionStore _session = new();
    private readonly MrtStrings _strings = new("Ixtelio.Desktop.pri", "Ixtelio.Surveillance.Desktop/Strings");

    /// <summary>
    /// The user's chosen theme, dark until SetTheme changes it. ApplyTheme may show Default instead
    /// while high contrast is on.
    /// </summary>
    public ElementTheme Theme { get; private set; } = ElementTheme.Dark;

    /// <summary>The whole client's diagnostics, created first thing in the constructor.</summary>
    private readonly DesktopDiagnostics _diagnostics;
    private SystemContrast? _contrast;
    private DiagnosticsWarnings? _warnings;

    private MainWindow? _window;
    private SurveillanceApi? _surveillance;
    private Action? _applyLanguage;
    private ShellPage? _shell;
    /// <summary>
    /// True from ShowShell until ReturnToSignIn. While it is false, session changes do not
    /// navigate, and ReturnToSignIn does nothing.
    /// </summary>
    private bool _shellShown;
    /// <summary>
    /// The last sign-in state seen, so that only changes in that state are logged.
    /// </summary>
    private bool _wasSignedIn;

    /// <summary>
    /// Whether this sign-in's account has the app lock on. Read once per sign-in
    /// (<see cref="LoadAppLockAsync"/>) and switched off again at sign-out.
    /// </summary>
    private bool _appLockEnabled;

    /// <summary>The lock's grace, read with the lock. See <see cref="AppLockGrace"/>.</summary>
    private int _appLockGraceSeconds;

    /// <summary>
    /// When the window last went out of use. Cleared when the shell is shown, when the
    /// lock is passed, and at sign-out.
    /// </summary>
    private DateTime? _shellDeactivatedAt;

    /// <summary>
    /// Whether the lock is on screen, so it is not shown twice. Reset by the shell being
    /// shown and by the sign-out.
    /// </summary>
    private bool _lockShown;

    /// <summary>
    /// The unlock callback. Clearing the away time keeps the next activation from locking again at
    /// once. The same shell instance comes back.
    /// </summary>
    private void ReturnFromLock()
    {
        _lockShown = false;
        _shellDeactivatedAt = null;
        _applyLanguage = _shell!.ApplyLanguage;
        _window?.Show(_shell);
    }
    /// <summary>
    /// Clears only the session. OnSessionChanged then returns to the sign-in, because _shellShown
    /// is still true.
    /// </summary>
    private void SignOutFromLock() { _session.Clear(); }


    /// <summary>
    /// Reads whether the app lock is on, and its grace, for this sign-in's account. A
    /// read that fails leaves the lock as it was and is written down as a security event.
    /// </summary>
    private async Task LoadAppLockAsync()
    {
        // There is nothing to read before OnLaunched has built the API.
        if (_surveillance is null) return;

        var lockResult = await _surveillance.ReadAppLockAsync(CancellationToken.None);
        if (lockResult.Succeeded)
        {
            _appLockEnabled = lockResult.Value.Enabled;
            _appLockGraceSeconds = lockResult.Value.BackgroundGraceSeconds;
        }
        else
        {
            // Only the failure kind is logged.
            _diagnostics.Security("app-lock.read-refused", ("kind", lockResult.Failure.Kind.ToString()));
        }
    }

    /// <summary>
    /// Records the moment the window goes out of use; on the next activation, once
    /// <see cref="AppLockGrace"/> says the grace has passed, shows the lock.
    /// </summary>
    private void OnWindowActivated(object sender, WindowActivatedEventArgs args)
    {
        // A deactivation never locks. Each one overwrites the stamp, so the grace counts from the
        // most recent one.
        if (args.WindowActivationState is WindowActivationState.Deactivated)
        {
            _shellDeactivatedAt = IxtelioDateTime.UtcNow();
            return;
        }

        // Ignores activations while the lock page is already up, such as clicking back into the
        // window during the lock.
        if (_lockShown) return;
        // _appLockEnabled is false at every ShowShell and stays false until LoadAppLockAsync
        // succeeds.
        if (!AppLockGrace.ShouldLock(_appLockEnabled, _shellDeactivatedAt, IxtelioDateTime.UtcNow(), _appLockGraceSeconds)) return;
        ShowAppLock();
    }

    /// <summary>
    /// Puts the lock over the shell, once per stretch away (<see cref="_lockShown"/>).
    /// Unlocking returns to the shell; signing out from the lock clears the session.
    /// </summary>
    private void ShowAppLock()
    {
        // A null shell means no shell is signed in, so there is nothing to cover.
        if (_lockShown || _shell is null) return;
        _lockShown = true;
        _diagnostics.Security("app-lock.shown");

        // _surveillance is set in OnLaunched. The throw only covers a lock that comes before that.
        var lockPage = new AppLockPage(
            _surveillance ?? throw new InvalidOperationException("The module API is not ready."),
            _strings,
            onUnlocked: ReturnFromLock,
            onSignOut: SignOutFromLock);

        // From here on, language changes reach the lock page.
        _applyLanguage = lockPage.ApplyLanguage;
        _window?.Show(lockPage);
    }

    // ---- Sign-in and shell ------------------------------------------------

    public App()
    {
        // The first thing the process does, so that a crash in what follows still ends up
        // in the diagnostics.
        _diagnostics = new DesktopDiagnostics(null, null, null);

        // Hooked up before Start, so exceptions from the rest of construction onward are captured.
        this.UnhandledException += OnUnhandledException;
        _diagnostics.Start();

        // The window's theme follows the system's high-contrast state through
        // ApplyTheme, not through the framework's own adjustment.
        this.HighContrastAdjustment = global::Microsoft.UI.Xaml.ApplicationHighContrastAdjustment.None;
        this.InitializeComponent();

        // The window's title and the current page follow the language.
        _strings.LanguageChanged += (_, _) =>
        {
            _window?.SetTitle(_strings.Get("local_shell_product"));
            _applyLanguage?.Invoke();
        };
    }

    /// <summary>
    /// Builds the one shared API, then the window, and shows the sign-in. The session is
    /// shared: whatever a page does to it is this one instance, and its changes lead back
    /// to the sign-in here.
    /// </summary>
    protected override void OnLaunched(global::Microsoft.UI.Xaml.LaunchActivatedEventArgs args)
    {
        // Created at launch rather than in the constructor, and disposed when the window closes.
        _warnings = new DiagnosticsWarnings(_diagnostics);
        // The language is passed as a callback rather than a value, so the client reads the
        // current language each time it invokes it.
        var api = new IxtelioApiClient(
            StartupOrigin.Resolve(typeof(App).Assembly, _diagnostics),
            _session,
            null,
            () => _strings.Language);

        _surveillance = new SurveillanceApi(api);
        // Subscribed before any page exists, so every sign-in and sign-out goes through
        // OnSessionChanged.
        _session.Changed += OnSessionChanged;

        _window = new MainWindow(_strings.Get("local_shell_product"), Path.Combine(AppContext.BaseDirectory, "Assets", "Ixtelio.Desktop.ico"));
        _window.Closed += (_, _) => {
            _warnings?.Dispose();
            _diagnostics.Stop();
        };
        // Activation changes feed the lock check in OnWindowActivated.
        _window.Activated += OnWindowActivated;

        // High contrast overrides the chosen theme while it is on, and the choice comes
        // back when it goes off.
        _contrast = new SystemContrast(_window.AppWindow.Id);
        _contrast.Changed += (_, _) => ApplyTheme();
        ApplyTheme();

        // A first launch has no notice to show.
        ShowSignIn(null);
        _window.Activate();
    }

    public void SetTheme(ElementTheme theme)
    {
        Theme = theme;
        ApplyTheme();
    }

    /// <summary>
    /// Example: with Theme Dark and high contrast on, the window gets Default. When high contrast
    /// goes off, it gets Dark again.
    /// </summary>
    private void ApplyTheme() => _window?.SetTheme(_contrast?.IsHighContrast == true ? ElementTheme.Default : Theme);

    private void ShowSignIn(string? noticeKey)
    {
        var signIn = new SignInPage(
            _surveillance ?? throw new InvalidOperationException("The module API is not ready."),
            _session,
            _strings,
            noticeKey,
            onSignedIn: ShowShell);

        _applyLanguage = signIn.ApplyLanguage;
        _window?.Show(signIn);
    }

    /// <summary>
    /// The sign-in page calls this after a successful sign-in. A new ShellPage is built every time,
    /// and the lock state is reset.
    /// </summary>
    private void ShowShell()
    {
        _shellShown = true;
        _lockShown = false;
        _shellDeactivatedAt = null;
        _diagnostics.Operational("shell.ready", ("view", "shell"));
        _shell = new ShellPage(
            _surveillance ?? throw new InvalidOperationException("The module API is not ready."),
            _session,
            _strings,
            signOut: () => _session.Clear(),
            setTheme: SetTheme,
            getTheme: () => Theme);
        _applyLanguage = _shell.ApplyLanguage;

        // The lock read runs after the shell is shown and is not awaited, so the lock stays off
        // until the read completes.
        _window?.Show(_shell);
        // Per sign-in: the lock settings the OnWindowActivated check reads.
        _ = LoadAppLockAsync();
    }

    private void OnSessionChanged(object? sender, EventArgs e)
    {
        // Repeated Changed events with an unchanged state write nothing.
        if (_session.IsSignedIn != _wasSignedIn)
        {
            _wasSignedIn = _session.IsSignedIn;
            if (_wasSignedIn)
            {
                // The account is not named: the presence of a session already is the fact.
                _diagnostics.Security("session.started");
            }
            else
            {
                // Any reason other than TokenRefused, including null, is logged as signed_out.
                var reason = _session.EndReason;
                _diagnostics.Security(
                    "session.ended",
                    ("reason", reason == SessionEndReason.TokenRefused ? "token_refused" : "signed_out"));
            }
        }

        // Sign-ins, and sign-outs before the shell was ever shown, do not navigate.
        if (_session.IsSignedIn || !_shellShown) return;

        // The reason is captured now because ReturnToSignIn runs later and dismisses it from the
        // session.
        var ended = _session.EndReason;
        // With no dispatcher queue, the return runs directly. Otherwise it is queued onto the
        // window's dispatcher thread, whichever thread raised Changed.
        if (_window?.DispatcherQueue is null)
        {
            ReturnToSignIn(ended);
            return;
        }

        _window.DispatcherQueue.TryEnqueue(() => ReturnToSignIn(ended));
    }

    private void ReturnToSignIn(SessionEndReason? reason)
    {
        // A second queued call, or a call after the shell was already left, does nothing.
        if (!_shellShown) return;
        _shellShown = false;
        _lockShown = false;
        // Closed with the shell: the next account's lock is read at its own sign-in.
        _appLockEnabled = false;
        _shell = null;
        _shellDeactivatedAt = null;

        _session.DismissEndReason();
        // Example: a TokenRefused end shows the sign-in with the app_sessionended notice, while an
        // ordinary sign-out shows it with no notice.
        ShowSignIn(reason == SessionEndReason.TokenRefused ? "app_sessionended" : null);
    }

    // ---- launch errors ------------------------------------------------------

    /// <summary>
    /// An exception that nothing handled is captured in the diagnostics.
    /// </summary>
    private void OnUnhandledException(object sender, global::Microsoft.UI.Xaml.UnhandledExceptionEventArgs eventArgs) =>
        _diagnostics.CaptureUnhandled("app.unhandled", eventArgs.Exception);
}
