using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using Ixtelio.Desktop.Foundation;

namespace Ixtelio.Desktop.Kit.Controls;

/// <summary>The logo and name a screen is signed with: the tenant's own, or the product's mark.</summary>
public sealed partial class IxtelioBrand : UserControl
{
    public IxtelioBrand()
    {
        InitializeComponent();
        Logo.Source = new BitmapImage(IxtelioAsset.Mark);
    }

    /// <summary>The name beside the logo.</summary>
    public string Text { get => NameText.Text; set => NameText.Text = value; }

    /// <summary>False leaves the logo alone, for a narrow window.</summary>
    public bool ShowsName
    {
        get => NameText.Visibility == Visibility.Visible;
        set => NameText.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
    }

    /// <summary>
    /// Shows the tenant's logo and name, or the product mark without a logo; the name is kept when
    /// the tenant gives none. Inverse is for a brand sitting on the primary colour: the name takes
    /// the colour that reads on it.
    /// </summary>
    public void SetBrand(TenantBrand? brand, Uri? logo, bool inverse)
    {
        Logo.Source = new BitmapImage(logo ?? IxtelioAsset.Mark);
        if (brand?.DisplayName is { } name)
        {
            NameText.Text = name;
        }

        if (!inverse)
        {
            NameText.ClearValue(TextBlock.ForegroundProperty);
        }
        else if (brand?.Palette()?.OnPrimary is { } letter)
        {
            NameText.Foreground = new SolidColorBrush(Windows.UI.Color.FromArgb(
                (byte)((letter >> 24) & 0xFF), (byte)((letter >> 16) & 0xFF),
                (byte)((letter >> 8) & 0xFF), (byte)(letter & 0xFF)));
        }
        else
        {
            NameText.Foreground = Application.Current.Resources["TextOnAccentFillColorPrimaryBrush"] as Brush;
        }
    }
}
