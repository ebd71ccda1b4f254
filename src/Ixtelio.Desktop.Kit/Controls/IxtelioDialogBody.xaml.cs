using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace Ixtelio.Desktop.Kit.Controls;

/// <summary>
/// What sits between a dialog's words and its buttons: an inline error, and a spinner while
/// the action runs.
/// </summary>
public sealed partial class IxtelioDialogBody : UserControl
{
    public IxtelioDialogBody() => InitializeComponent();

    public string BusyLabel { get => BusyText.Text; set => BusyText.Text = value; }

    /// <summary>
    /// Reads back the ring's state, so busy means the ring is active.
    /// </summary>
    public bool IsBusy
    {
        get => BusyRing.IsActive;
        set
        {
            BusyRing.IsActive = value;
            BusyRing.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
            BusyText.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
        }
    }

    /// <summary>
    /// Calling again replaces the message shown.
    /// </summary>
    public void ShowError(string message)
    {
        ErrorBar.Message = message;
        ErrorBar.IsOpen = true;
    }

    /// <summary>
    /// Clearing empties the message as well as closing the banner, so nothing stale is announced.
    /// </summary>
    public void ClearError()
    {
        ErrorBar.Message = string.Empty;
        ErrorBar.IsOpen = false;
    }
}
