/*
 * Shows a label whose background and text colours come from the Tone property and the current
 * light or dark theme. Label changes are copied straight into the LabelText element. Tone changes,
 * loading and theme changes all rerun ApplyTone, which picks a colour pair and gives new brushes
 * to Pill and LabelText.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Windows.UI;

namespace Ixtelio.Desktop.Kit.Controls;

/// <summary>The only sanctioned text-plus-colour combination - ok, warn, bad, info or quiet.
/// <c>Ixtelio.Desktop.Kit/UI_PRINCIPLES.md</c>.</summary>
public sealed partial class IxtelioStatePill : UserControl
{
    public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(
        nameof(Label), typeof(string), typeof(IxtelioStatePill),
        new PropertyMetadata(string.Empty, OnLabelChanged));

    /// <summary>
    /// Defaults to Quiet, so a pill with no tone set takes the switch's fallback colours.
    /// </summary>
    public static readonly DependencyProperty ToneProperty = DependencyProperty.Register(
        nameof(Tone), typeof(IxtelioTone), typeof(IxtelioStatePill),
        new PropertyMetadata(IxtelioTone.Quiet, OnToneChanged));

    public IxtelioStatePill()
    {
        InitializeComponent();
        ApplyTone();

        // Rerun once the control is in the visual tree, where ActualTheme can differ from the
        // theme seen at construction because it follows the themes of the elements above it.
        Loaded += (_, _) => ApplyTone();
        ActualThemeChanged += (_, _) => ApplyTone();
    }

    public string Label
    {
        get => (string)GetValue(LabelProperty);
        set => SetValue(LabelProperty, value);
    }

    public IxtelioTone Tone
    {
        get => (IxtelioTone)GetValue(ToneProperty);
        set => SetValue(ToneProperty, value);
    }

    /// <summary>
    /// A null label is shown as an empty string.
    /// </summary>
    private static void OnLabelChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        => ((IxtelioStatePill)sender).LabelText.Text = args.NewValue as string ?? string.Empty;

    private static void OnToneChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        => ((IxtelioStatePill)sender).ApplyTone();

    /// <summary>
    /// Quiet and any enum value outside the named tones fall to the last arm. Any theme other than
    /// Dark uses the light pair.
    /// </summary>
    private void ApplyTone()
    {
        bool dark = ActualTheme == ElementTheme.Dark;
        (Color background, Color foreground) = Tone switch
        {
            IxtelioTone.Ok => dark
                ? (Color.FromArgb(255, 18, 53, 31), Color.FromArgb(255, 168, 230, 184))
                : (Color.FromArgb(255, 227, 245, 232), Color.FromArgb(255, 21, 87, 36)),
            IxtelioTone.Warn => dark
                ? (Color.FromArgb(255, 58, 46, 18), Color.FromArgb(255, 255, 217, 138))
                : (Color.FromArgb(255, 255, 244, 214), Color.FromArgb(255, 122, 75, 0)),
            IxtelioTone.Bad => dark
                ? (Color.FromArgb(255, 59, 23, 26), Color.FromArgb(255, 255, 180, 171))
                : (Color.FromArgb(255, 253, 231, 233), Color.FromArgb(255, 138, 28, 28)),
            IxtelioTone.Info => dark
                ? (Color.FromArgb(255, 22, 42, 58), Color.FromArgb(255, 169, 214, 255))
                : (Color.FromArgb(255, 229, 241, 251), Color.FromArgb(255, 11, 74, 122)),
            _ => dark
                ? (Color.FromArgb(255, 26, 34, 44), Color.FromArgb(255, 215, 222, 232))
                : (Color.FromArgb(255, 238, 242, 246), Color.FromArgb(255, 58, 70, 84)),
        };

        // Each run replaces both brushes, overwriting any colour set on these elements elsewhere.
        Pill.Background = new SolidColorBrush(background);
        LabelText.Foreground = new SolidColorBrush(foreground);
    }
}
