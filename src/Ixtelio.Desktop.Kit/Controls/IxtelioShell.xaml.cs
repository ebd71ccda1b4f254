/*
 * Wraps an application's page in chrome: a brand header with an optional tenant colour rule, a
 * navigation pane, a drawer that replaces the pane on narrow widths, an account menu and a skip
 * link. Callers push state in through Labels, Destinations, SelectedId, SetBrand, PersonEmail,
 * ActiveLanguage and IsDarkTheme, and the control reports choices only by raising events.
 * Destinations feed both the NavigationView items and the drawer rows, keyed by destination id.
 * Selection from either path updates _selectedId and the window title's section. Each Apply method
 * returns early while labels are null, and assigning Labels reapplies all of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using Ixtelio.Desktop.Foundation;

namespace Ixtelio.Desktop.Kit.Controls;

public sealed partial class IxtelioShell : UserControl
{
    private IxtelioShellLabels? _labels;
    private TenantBrand? _brand;
    private Uri? _logo;
    private readonly MenuFlyout _accountMenu = new();
    private readonly MenuFlyoutItem _identityItem = new();
    private readonly MenuFlyoutSubItem _languageMenu = new();
    private readonly ToggleMenuFlyoutItem _englishItem = new();
    private readonly ToggleMenuFlyoutItem _hindiItem = new();
    private readonly ToggleMenuFlyoutItem _themeItem = new();
    private readonly MenuFlyoutItem _signOutItem = new();
    /// <summary>
    /// Only the getter reflects this default; neither language item is checked until ActiveLanguage
    /// is assigned.
    /// </summary>
    private string _activeLanguage = "en";
    /// <summary>
    /// Read in ApplyPaneMode for the text scale factor that widens the open pane.
    /// </summary>
    private readonly Windows.UI.ViewManagement.UISettings _uiSettings = new();

    /// <summary>Connect the shell to the signed-in tenant's identity, or clear it.</summary>
    public void SetBrand(TenantBrand? brand, Uri? logo)
    {
        // A brand without identity is stored as null, so ApplyBrand falls back to the label text
        // and hides the colour rule.
        _brand = brand is { HasIdentity: true } ? brand : null;
        _logo = logo;
        ApplyBrand();
    }

    private void ApplyBrand()
    {
        Brand.SetBrand(_brand, _logo, false);

        // Labels may not be set yet; ApplyLabels calls ApplyBrand again once they are, so the
        // fallback text still arrives.
        if (_brand?.DisplayName is null && _labels is not null)
        {
            Brand.Text = _labels.Brand;
        }

        if (_brand?.Palette()?.Primary is { } primary)
        {
            // Primary is unpacked as ARGB from high byte to low, e.g. 0xFF336699 gives A=0xFF,
            // R=0x33, G=0x66, B=0x99.
            BrandRule.Background = new SolidColorBrush(Windows.UI.Color.FromArgb(
                (byte)((primary >> 24) & 0xFF), (byte)((primary >> 16) & 0xFF),
                (byte)((primary >> 8) & 0xFF), (byte)(primary & 0xFF)));
            BrandRule.Visibility = Visibility.Visible;
        }
        else
        {
            // Hidden both when there is no brand and when the brand's palette has no primary
            // colour.
            BrandRule.Visibility = Visibility.Collapsed;
        }
    }

    public IxtelioShell()
    {
        InitializeComponent();
        // Runs after InitializeComponent because it attaches the flyout to AccountButton, which
        // comes from the markup.
        BuildAccountMenu();
        InitializeDrawer();
        SizeChanged += OnSizeChanged;
        // Applies the pane mode once the control has a laid-out width; later changes come through
        // OnSizeChanged.
        Loaded += (_, _) => ApplyPaneMode(ActualWidth);
        Navigation.PaneOpened += (_, _) => ApplyNavigationName();
        Navigation.PaneClosed += (_, _) => ApplyNavigationName();
        // Clears the window title's section so it does not outlive the shell.
        Unloaded += (_, _) => IxtelioWindowTitle.SetSection(null);
    }

    private void InitializeDrawer()
    {
        NavigationDrawer.Opened += (_, _) => ApplyNavigationName();
        NavigationDrawer.Closed += (_, _) =>
        {
            ApplyNavigationName();
            // Focus returns to the menu button that opened the drawer, queued at low priority so
            // it runs after work already pending on the dispatcher rather than inside the Closed
            // handler.
            DispatcherQueue.TryEnqueue(Microsoft.UI.Dispatching.DispatcherQueuePriority.Low,
                () => MenuButton.Focus(FocusState.Programmatic));
        };
    }

    /// <summary>
    /// Rebuild the drawer: one row per destination with its Pop icon and its label.
    /// </summary>
    private void DrawDrawer()
    {
        // Cleared first so that reassigning Destinations replaces the rows instead of appending
        // duplicates.
        DrawerItems.Children.Clear();
        foreach (IxtelioDestination destination in _destinations)
        {
            StackPanel content = new()
            {
                Orientation = Orientation.Horizontal,
                Spacing = IxtelioToken.Value("IxtelioSpaceTight")
            };
            content.Children.Add(new IxtelioIcon
            {
                IconName = destination.Icon,
                IconSize = 18,
                Variant = IxtelioIconVariant.Pop
            });
            content.Children.Add(new TextBlock
            {
                Text = destination.Label,
                VerticalAlignment = VerticalAlignment.Center
            });
            Button row = new()
            {
                Content = content,
                Tag = destination.Id,
                AccessKey = destination.AccessKey ?? string.Empty,
                Style = Application.Current.Resources["IxtelioNavRowStyle"] as Style
            };

            // Uses the same automation id as the matching NavigationViewItem from DestinationItem.
            AutomationProperties.SetAutomationId(row, $"nav-{destination.Id}");
            AutomationProperties.SetName(row, destination.Label);
            string id = destination.Id;
            // The click handler captures this row's id and passes it to ChooseFromDrawer.
            row.Click += (_, _) => ChooseFromDrawer(id);
            DrawerItems.Children.Add(row);
        }
    }

    private void ChooseFromDrawer(string id)
    {
        NavigationDrawer.Hide();
        // The pane's selection and the window title follow the drawer's choice too.
        SelectedId = id;
        // Raised here explicitly because the SelectedId setter sets _updating, which stops
        // OnNavigationSelectionChanged from raising it.
        DestinationSelected?.Invoke(this, id);
    }

    /// <summary>Raised with the chosen UI language: "en" or "hi".</summary>
    public event EventHandler<string>? LanguageSelected;

    /// <summary>Raised with true for dark, false for light.</summary>
    public event EventHandler<bool>? ThemeToggled;

    /// <summary>Raised when the signed-in person chooses sign out.</summary>
    public event EventHandler? SignOutRequested;

    /// <summary>The active UI language, "en" or "hi".</summary>
    public string ActiveLanguage
    {
        get => _activeLanguage;
        set
        {
            _activeLanguage = value;
            // A value other than "en" or "hi" leaves both items unchecked; the setter does not
            // raise LanguageSelected.
            _englishItem.IsChecked = value == "en";
            _hindiItem.IsChecked = value == "hi";
        }
    }

    public bool IsDarkTheme
    {
        get => _themeItem.IsChecked;
        // Sets the toggle only; ThemeToggled is raised solely by a click on the item.
        set => _themeItem.IsChecked = value;
    }

    /// <summary>
    /// The account menu: the signed-in person, a language choice,
    /// a dark-theme switch and sign out.
    /// </summary>
    private void BuildAccountMenu()
    {
        // Disabled so it shows who is signed in as text rather than acting as a command.
        _identityItem.IsEnabled = false;
        AutomationProperties.SetAutomationId(_identityItem, "person-identity");
        _languageMenu.Items.Add(_englishItem);
        _languageMenu.Items.Add(_hindiItem);
        _languageMenu.Icon = Icon("language");
        _signOutItem.Icon = Icon("sign-out");
        // Icon picks the -light file from ActualTheme when it is created, so both icons are
        // rebuilt whenever the theme changes.
        ActualThemeChanged += (_, _) =>
        {
            _languageMenu.Icon = Icon("language");
            _signOutItem.Icon = Icon("sign-out");
        };
        AutomationProperties.SetAutomationId(_languageMenu, "language-menu");
        AutomationProperties.SetAutomationId(_englishItem, "language-en");
        AutomationProperties.SetAutomationId(_hindiItem, "language-hi");
        _accountMenu.Items.Add(_identityItem);
        _accountMenu.Items.Add(new MenuFlyoutSeparator());
        _accountMenu.Items.Add(_languageMenu);
        _accountMenu.Items.Add(_themeItem);
        _accountMenu.Items.Add(new MenuFlyoutSeparator());
        _accountMenu.Items.Add(_signOutItem);
        AutomationProperties.SetAutomationId(_themeItem, "theme-dark");
        AutomationProperties.SetAutomationId(_signOutItem, "sign-out");

        // Each item raises its event and leaves the actual change to the handler, which can then
        // set ActiveLanguage or IsDarkTheme.
        _englishItem.Click += (_, _) => LanguageSelected?.Invoke(this, "en");
        _hindiItem.Click += (_, _) => LanguageSelected?.Invoke(this, "hi");
        _themeItem.Click += (_, _) => ThemeToggled?.Invoke(this, _themeItem.IsChecked);
        _signOutItem.Click += (_, _) => SignOutRequested?.Invoke(this, EventArgs.Empty);
        AccountButton.Flyout = _accountMenu;
    }

    /// <summary>
    /// An icon for the account menu, in its light variant when the shell's theme is light.
    /// </summary>
    private ImageIcon Icon(string name) => new()
    {
        Source = new SvgImageSource(IxtelioAsset.Icon(name + (ActualTheme == ElementTheme.Light
            ? "-light"
            : string.Empty)))
    };

    private void ApplyPersonLabels()
    {
        if (_labels is null)
        {
            return;
        }

        _languageMenu.Text = _labels.PersonMenu.Language;
        _englishItem.Text = _labels.PersonMenu.English;
        _hindiItem.Text = _labels.PersonMenu.Hindi;
        _themeItem.Text = _labels.PersonMenu.DarkTheme;
        _signOutItem.Text = _labels.PersonMenu.SignOut;
        // Included here because the identity text is built from the SignedInAs label.
        ApplyIdentity();
    }

    private void ApplyIdentity()
    {
        if (_labels is null)
        {
            return;
        }

        string email = AccountEmail.Text;
        // An empty email shows the SignedInAs label alone; otherwise the email follows it after ":
        // ".
        _identityItem.Text = email.Length == 0
            ? _labels.PersonMenu.SignedInAs
            : $"{_labels.PersonMenu.SignedInAs}: {email}";
    }

    /// <summary>Raised when the application should move focus into its page.</summary>
    public event EventHandler? SkipRequested;

    private void OnSkip(object sender, RoutedEventArgs e) => SkipRequested?.Invoke(this, EventArgs.Empty);

    /// <summary>
    /// The link is visually hidden until it takes focus.
    /// </summary>
    private void OnSkipGotFocus(object sender, RoutedEventArgs e)
    {
        // NaN width lets the button size to its content while focused.
        SkipButton.Width = double.NaN;
        SkipButton.Opacity = 1;
    }

    private void OnSkipLostFocus(object sender, RoutedEventArgs e)
    {
        // Zero width and opacity hide the button from view while leaving it in the tab order, so
        // keyboard focus can still reach it.
        SkipButton.Width = 0;
        SkipButton.Opacity = 0;
    }

    /// <summary>
    /// Raised with the id of the chosen destination.
    /// </summary>
    public event EventHandler<string>? DestinationSelected;

    public IxtelioShellLabels? Labels
    {
        get => _labels;
        set
        {
            _labels = value;
            ApplyLabels();
        }
    }

    public IReadOnlyList<IxtelioDestination> Destinations
    {
        get => _destinations;
        set
        {
            _destinations = value;
            // Rebuilds both the pane items and the drawer; the old selected item is discarded with
            // the old items.
            BuildNavigation();
        }
    }

    private IReadOnlyList<IxtelioDestination> _destinations = [];

    /// <summary>The destination to select after the menu has been built.</summary>
    public string? SelectedId
    {
        set
        {
            _selectedId = value;
            // A value that matches no item's Tag, or null, yields null and clears the selection;
            // an id set before Destinations is kept in _selectedId and used for the title after
            // BuildNavigation.
            NavigationViewItem? item = Navigation.MenuItems.OfType<NavigationViewItem>()
                .FirstOrDefault(candidate => (candidate.Tag as string) == value);
            // Guards OnNavigationSelectionChanged so a programmatic selection raises no
            // DestinationSelected.
            _updating = true;
            Navigation.SelectedItem = item;
            _updating = false;
            ApplySectionTitle();
        }
    }

    public string PersonEmail
    {
        get => AccountEmail.Text;
        // Refreshes the account menu's identity line, which embeds this email.
        set { AccountEmail.Text = value; ApplyIdentity(); }
    }

    /// <summary>The application's content, inside the shell's chrome.</summary>
    public object? PageContent
    {
        get => PageHost.Content;
        set => PageHost.Content = value;
    }

    private void OnSizeChanged(object sender, SizeChangedEventArgs e) => ApplyPaneMode(e.NewSize.Width);

    /// <summary>Below the wide breakpoint the pane narrows to a rail, and below the mobile breakpoint it becomes a drawer behind the menu button.</summary>
    private void ApplyPaneMode(double width)
    {
        double mobile = IxtelioToken.Value("IxtelioBreakpointMobile");
        double wide = IxtelioToken.Value("IxtelioBreakpointWide");
        // With, say, mobile at 600 and wide at 1000, width 500 gives LeftMinimal, 800 gives
        // LeftCompact and 1200 gives Left.
        bool narrow = width < mobile;
        NavigationViewPaneDisplayMode mode = narrow
            ? NavigationViewPaneDisplayMode.LeftMinimal
            : width < wide
                ? NavigationViewPaneDisplayMode.LeftCompact
                : NavigationViewPaneDisplayMode.Left;
        // In minimal mode the rail has zero width, so the drawer behind the menu button is the
        // only navigation.
        Navigation.CompactPaneLength = narrow ? 0 : IxtelioToken.Value("IxtelioShellRailWidth");
        // The open pane grows with text scaling, clamped to between one and two times: a base of
        // 240 at scale 1.5 gives 360, and at scale 3 still gives 480.
        Navigation.OpenPaneLength = IxtelioToken.Value("IxtelioShellNavigationWidth")
            * Math.Clamp(_uiSettings.TextScaleFactor, 1, 2);
        Navigation.PaneDisplayMode = mode;
        // Only the full Left mode keeps the pane open; compact and minimal modes start closed.
        Navigation.IsPaneOpen = mode == NavigationViewPaneDisplayMode.Left;
        MenuButton.Visibility = narrow ? Visibility.Visible : Visibility.Collapsed;
        AccountEmail.Visibility = narrow ? Visibility.Collapsed : Visibility.Visible;
        Brand.ShowsName = !narrow;
    }

    private void BuildNavigation()
    {
        // Clearing the items can change the selection, so the guard stops that from raising
        // DestinationSelected.
        _updating = true;
        Navigation.MenuItems.Clear();
        foreach (IxtelioDestination destination in _destinations)
        {
            Navigation.MenuItems.Add(DestinationItem(destination));
        }

        DrawDrawer();
        _updating = false;
        // The title uses the stored _selectedId even though the rebuilt items have no selection
        // until SelectedId is assigned again.
        ApplySectionTitle();
    }

    private static NavigationViewItem DestinationItem(IxtelioDestination destination)
    {
        NavigationViewItem item = new() { Content = destination.Label, Tag = destination.Id,
            AccessKey = destination.AccessKey ?? string.Empty };

        // The "-pop" file matches the Pop variant used for the same destination in the drawer.
        item.Icon = DestinationIcon(destination.Icon);
        AutomationProperties.SetAutomationId(item, $"nav-{destination.Id}");
        return item;
    }

    /// <summary>
    /// The destination's Pop icon as the navigation item's icon.
    /// </summary>
    private static IconElement DestinationIcon(string name) =>
        new ImageIcon
        {
            Source = new SvgImageSource(IxtelioAsset.Icon(name + "-pop"))
        };

    private void ApplyLabels()
    {
        if (_labels is null)
        {
            return;
        }

        Brand.Text = _labels.Brand;
        SkipButton.Content = _labels.SkipToContent;
        AutomationProperties.SetName(AccountButton, _labels.AccountName);
        AutomationProperties.SetName(Navigation, _labels.Navigation);
        // Runs after Brand.Text is set so a tenant's display name, when present, is not replaced
        // by the label.
        ApplyBrand();
        ApplyPersonLabels();
        ApplyNavigationName();
    }

    /// <summary>The navigation button names whichever action applies to the pane beside it.</summary>
    private void ApplyNavigationName()
    {
        if (_labels is null)
        {
            return;
        }

        // Either the pane or the drawer counts as open, so the button is named for closing
        // whichever is showing.
        bool open = Navigation.IsPaneOpen || NavigationDrawer.IsOpen;
        AutomationProperties.SetName(MenuButton, open
            ? _labels.CloseNavigation
            : _labels.OpenNavigation);
    }

    /// <summary>
    /// True while the code itself changes the NavigationView's selection or items.
    /// </summary>
    private bool _updating;

    private void OnNavigationSelectionChanged(NavigationView sender, NavigationViewSelectionChangedEventArgs args)
    {
        if (_updating)
        {
            return;
        }

        // Items without a string Tag are ignored, so only destination items report a choice.
        if (args.SelectedItem is NavigationViewItem item && item.Tag is string id)
        {
            _selectedId = id;
            ApplySectionTitle();
            DestinationSelected?.Invoke(this, id);
        }
    }

    private string? _selectedId;

    /// <summary>
    /// Passes the selected destination's label to the window title as its section.
    /// </summary>
    private void ApplySectionTitle()
    {
        // A null id or one missing from _destinations gives a null section.
        IxtelioDestination? destination = _destinations.FirstOrDefault(d => d.Id == _selectedId);
        IxtelioWindowTitle.SetSection(destination?.Label);
    }
}
