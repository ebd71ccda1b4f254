/*
 * A content panel whose look comes from a shared application style and whose visual state follows
 * its Elevation value. Both an Elevation change and the Loaded event call ApplyElevation.
 * ApplyElevation moves to the Raised state for Raised and to Resting for any other value, without
 * transitions.
 */
using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace Ixtelio.Desktop.Kit.Controls;

// A ContentControl, so it takes any layout as its content.
public sealed class IxtelioPanel : ContentControl
{
    public static readonly DependencyProperty ElevationProperty = DependencyProperty.Register(nameof(Elevation), typeof(IxtelioElevation), typeof(IxtelioPanel), new PropertyMetadata(IxtelioElevation.Resting, OnElevationChanged));
    public IxtelioPanel()
    {
        // The style comes from the application resources; without it the kit is not set up.
        Style = Application.Current.Resources["IxtelioPanelStyle"] is Style panelStyle ? panelStyle : throw new InvalidOperationException("The desktop kit's IxtelioPanelStyle is not in the application resources.");
        IsTabStop = false;
        HorizontalContentAlignment = HorizontalAlignment.Stretch;
        // A state set before the template is applied has no effect, so the current elevation is
        // applied again once the panel loads.
        Loaded += (_, _) => ApplyElevation();
    }
    public IxtelioElevation Elevation
    {
        get => (IxtelioElevation)GetValue(ElevationProperty);
        set => SetValue(ElevationProperty, value);
    }

    static void OnElevationChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
    {
        ((IxtelioPanel)sender).ApplyElevation();
    }

    void ApplyElevation()
    {
        VisualStateManager.GoToState(this, Elevation == IxtelioElevation.Raised ? "Raised" : "Resting", false);
    }
}
