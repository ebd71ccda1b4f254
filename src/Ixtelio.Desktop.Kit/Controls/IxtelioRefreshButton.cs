using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Controls;

namespace Ixtelio.Desktop.Kit.Controls;

/// <summary>
/// The refresh action: a refresh glyph, or a spinner while the read runs, and its label.
/// </summary>
public sealed class IxtelioRefreshButton : Button
{
    private readonly SymbolIcon _glyph = new(Symbol.Refresh);
    private readonly ProgressRing _ring = new() { Width = 16, Height = 16, IsActive = false, Visibility = Visibility.Collapsed };
    private readonly TextBlock _label = new() { VerticalAlignment = VerticalAlignment.Center };

    public IxtelioRefreshButton()
    {
        var content = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 8 };
        content.Children.Add(_glyph);
        content.Children.Add(_ring);
        content.Children.Add(_label);
        Content = content;
    }

    /// <summary>The label is also the button's accessible name, so it still names a glyph-only button.</summary>
    public string Label
    {
        get => _label.Text;
        set
        {
            _label.Text = value;
            AutomationProperties.SetName(this, value);
        }
    }

    /// <summary>False shows the glyph alone, for a narrow window.</summary>
    public bool ShowsLabel
    {
        get => _label.Visibility == Visibility.Visible;
        set => _label.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
    }

    /// <summary>
    /// The spinner stands in for the glyph; the button stays enabled, so the focus is not thrown off it.
    /// </summary>
    public bool IsBusy
    {
        get => _ring.IsActive;
        set
        {
            _ring.IsActive = value;
            _ring.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
            _glyph.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
        }
    }
}
