using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Controls;

namespace Ixtelio.Desktop.Kit.Controls;

/// <summary>
/// A ContentDialog whose own button controls can be found again.
/// </summary>
internal sealed class IxtelioContentDialog : ContentDialog
{
    /// <summary>
    /// Read each time the dialog dresses its buttons, so it must be set before the dialog opens to
    /// take effect.
    /// </summary>
    public string PrimaryStyleKey { get; set; } = "IxtelioPrimaryButtonStyle";

    /// <summary>
    /// Dressing again on Opened reapplies the styles in case the template was applied before
    /// PrimaryStyleKey was set.
    /// </summary>
    public IxtelioContentDialog()
        => Opened += (_, _) => Dress();

    protected override void OnApplyTemplate()
    {
        base.OnApplyTemplate();
        NameAction("PrimaryButton", "IxtelioDialogPrimary");
        NameAction("CloseButton", "IxtelioDialogClose");
        Dress();
    }

    /// <summary>
    /// Names the dialog's own action buttons so UI automation can find them.
    /// </summary>
    private void NameAction(string part, string identifier)
    {
        // A template without this part is skipped rather than failing.
        if (GetTemplateChild(part) is Button button)
            AutomationProperties.SetAutomationId(button, identifier);
    }

    /// <summary>
    /// Restyles the dialog's own action buttons to this design system.
    /// </summary>
    private void Dress()
    {
        DressAction("PrimaryButton", PrimaryStyleKey);
        DressAction("CloseButton", "IxtelioSecondaryButtonStyle");
    }

    private void DressAction(string part, string styleKey)
    {
        // A missing style resource leaves the button with its template style.
        if (GetTemplateChild(part) is Button button)
            if (Microsoft.UI.Xaml.Application.Current.Resources[styleKey] is Microsoft.UI.Xaml.Style style)
                button.Style = style;
    }
}
