/*
 * Hosts one shared client's content in a fixed window whose title comes from a shared title source
 * and whose theme covers both content and title bar. The constructor sets the product title,
 * subscribes to title changes and sets the icon, the starting size and a dark title bar. It
 * unsubscribes when the window closes. Show swaps the content of the ContentControl and moves
 * focus into it. SetTheme applies one theme to the root grid and the title bar together, either
 * restoring the system's title bar colors or setting a fixed palette for light or dark.
 */
using System;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Ixtelio.Desktop.Foundation;
using Windows.Foundation;
using Color = Windows.UI.Color;

namespace Ixtelio.Desktop.Host;

/// <summary>The one host-owned window.</summary>
/// <remarks>
/// It holds a <see cref="ContentControl"/> and nothing else about the workspace.
/// Replacing the content keeps the same window.
/// </remarks>
public sealed partial class MainWindow
{
    /// <summary>Builds the window.</summary>
    /// <param name="title">The founding product's own title.</param>
    /// <param name="iconPath">The host's own icon.</param>
    public MainWindow(string title, string iconPath)
    {
        // The generated component setup must run before Root, Host or AppWindow are touched below,
        // since it creates the named elements.
        InitializeComponent();

        // One title sink for the whole window: the product title is set here and every later
        // change arrives through the changed event.
        IxtelioWindowTitle.SetProduct(title);
        // Subscribing after SetProduct means any change that call raises is missed here, which is
        // why the title is read directly on the next line.
        IxtelioWindowTitle.Changed += OnTitleChanged;
        Title = IxtelioWindowTitle.Value;

        // The system owns the chrome; the icon is the host's own.
        AppWindow.SetIcon(iconPath);
        // Starting size only: 1280 by 720 window pixels, with nothing stopping the user from
        // resizing it later.
        AppWindow.Resize(new Windows.Graphics.SizeInt32(1280, 720));
        // The title bar starts dark until SetTheme chooses otherwise.
        AppWindow.TitleBar.PreferredTheme = TitleBarTheme.Dark;

        // The subscription holds a delegate to this window, so without removing it the shared
        // title source would keep calling OnTitleChanged on a closed window.
        Closed += (_, _) => IxtelioWindowTitle.Changed -= OnTitleChanged;
    }

    /// <summary>Shows the client's content in the window-owned content area.</summary>
    /// <param name="content">The element to show.</param>
    public void Show(Microsoft.UI.Xaml.UIElement content)
    {
        // Assigning replaces any earlier content; the window itself and its title subscription
        // stay as they are.
        Host.Content = content;

        // Focus into the shown workspace.
        Host.Focus(FocusState.Programmatic);
    }

    /// <summary>Sets the product title the window title is built from.</summary>
    /// <param name="title">The title.</param>
    public void SetTitle(string title)
    {
        // Title is not assigned here; it changes only when the shared title raises Changed and
        // OnTitleChanged copies the built value.
        IxtelioWindowTitle.SetProduct(title);
    }

    private void OnTitleChanged(object sender, EventArgs args)
    {
        Title = IxtelioWindowTitle.Value;
    }

    /// <summary>
    /// Gives the whole window one theme, title bar included.
    /// <para>
    /// <see cref="ElementTheme.Default"/> is the system one and clears every title bar
    /// color override.
    /// </para>
    /// </summary>
    /// <param name="theme">The theme to apply.</param>
    public void SetTheme(ElementTheme theme)
    {
        // RequestedTheme on the root grid themes the XAML content only; the system-drawn title bar
        // below has to be set separately through AppWindow.
        Root.RequestedTheme = theme;

        AppWindowTitleBar titleBar = AppWindow.TitleBar;
        titleBar.PreferredTheme = theme switch
        {
            ElementTheme.Light => TitleBarTheme.Light,
            ElementTheme.Dark => TitleBarTheme.Dark,
            _ => TitleBarTheme.UseDefaultAppMode,
        };

        // Default hands every title bar color back to the system, and the return keeps the fixed
        // palette below from being applied.
        if (theme == ElementTheme.Default)
        {
            titleBar.BackgroundColor = null;
            titleBar.ForegroundColor = null;
            titleBar.InactiveBackgroundColor = null;
            titleBar.InactiveForegroundColor = null;
            titleBar.ButtonBackgroundColor = null;
            titleBar.ButtonForegroundColor = null;
            titleBar.ButtonHoverBackgroundColor = null;
            titleBar.ButtonHoverForegroundColor = null;
            titleBar.ButtonPressedBackgroundColor = null;
            titleBar.ButtonPressedForegroundColor = null;
            titleBar.ButtonInactiveBackgroundColor = null;
            titleBar.ButtonInactiveForegroundColor = null;
            return;
        }

        // Light and Dark each pick one colour of a pair for every role, and the same four roles
        // fill all twelve title bar slots.
        bool dark = theme == ElementTheme.Dark;
        Color page = dark
            ? Color.FromArgb(0xFF, 0x0B, 0x0F, 0x14)
            : Color.FromArgb(0xFF, 0xF7, 0xF9, 0xFB);
        Color text = dark
            ? Color.FromArgb(0xFF, 0xF2, 0xF5, 0xF8)
            : Color.FromArgb(0xFF, 0x10, 0x16, 0x1D);
        Color subtleText = dark
            ? Color.FromArgb(0xFF, 0x9A, 0xA6, 0xB2)
            : Color.FromArgb(0xFF, 0x5A, 0x67, 0x75);
        Color hover = dark
            ? Color.FromArgb(0xFF, 0x1B, 0x25, 0x30)
            : Color.FromArgb(0xFF, 0xE8, 0xED, 0xF2);

        titleBar.BackgroundColor = page;
        titleBar.ForegroundColor = text;
        titleBar.InactiveBackgroundColor = page;
        // Inactive states use the subtler text colour, so an unfocused window reads dimmer while
        // keeping the page background.
        titleBar.InactiveForegroundColor = subtleText;
        titleBar.ButtonBackgroundColor = page;
        titleBar.ButtonForegroundColor = text;
        titleBar.ButtonHoverBackgroundColor = hover;
        titleBar.ButtonHoverForegroundColor = text;
        // Hover and pressed buttons share one background, so pressing shows no extra change beyond
        // the hover state.
        titleBar.ButtonPressedBackgroundColor = hover;
        titleBar.ButtonPressedForegroundColor = text;
        titleBar.ButtonInactiveBackgroundColor = page;
        titleBar.ButtonInactiveForegroundColor = subtleText;
    }
}
