using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media.Imaging;

namespace Ixtelio.Desktop.Kit.Controls;

/// <summary>A named SVG icon from the kit's assets. An empty name renders nothing.</summary>
public sealed partial class IxtelioIcon : UserControl
{
    private string _iconName = string.Empty;
    private IxtelioIconVariant _variant = IxtelioIconVariant.Quiet;

    public IxtelioIcon()
    {
        InitializeComponent();
        // The quiet files differ by theme, so the source is picked again when the theme changes.
        ActualThemeChanged += (_, _) => Apply();
    }

    public string IconName
    {
        get => _iconName;
        set
        {
            _iconName = value ?? string.Empty;
            Apply();
        }
    }

    /// <summary>The icon's width and height in logical pixels.</summary>
    public double IconSize
    {
        get => Glyph.Width;
        set
        {
            Glyph.Width = value;
            Glyph.Height = value;
        }
    }

    public IxtelioIconVariant Variant
    {
        get => _variant;
        set
        {
            _variant = value;
            Apply();
        }
    }

    /// <summary>
    /// Pop uses the <c>-pop</c> file; Quiet the plain file, or its <c>-light</c> twin on a light theme.
    /// </summary>
    private void Apply()
    {
        if (_iconName.Length == 0)
        {
            Glyph.Source = null;
            return;
        }

        string file = _variant == IxtelioIconVariant.Pop
            ? _iconName + "-pop"
            : _iconName + (ActualTheme == ElementTheme.Light ? "-light" : string.Empty);
        Glyph.Source = new SvgImageSource(IxtelioAsset.Icon(file));
    }
}
