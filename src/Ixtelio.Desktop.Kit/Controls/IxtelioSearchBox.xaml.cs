using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Windows.System;

namespace Ixtelio.Desktop.Kit.Controls;

/// <summary>A search box with its own clear button. A surrounding field labels the box itself.</summary>
public sealed partial class IxtelioSearchBox : UserControl, IIxtelioLabelled
{
    public IxtelioSearchBox() => InitializeComponent();

    /// <summary>Raised on every change of the query, typed or set.</summary>
    public event EventHandler? QueryChanged;

    /// <summary>Raised on Enter in the box, and after the clear button empties it.</summary>
    public event EventHandler? Submitted;

    public UIElement LabelledElement => Box;

    public string Query { get => Box.Text; set => Box.Text = value; }

    /// <summary>The clear button's accessible name.</summary>
    public string ClearLabel
    {
        get => AutomationProperties.GetName(ClearButton);
        set => AutomationProperties.SetName(ClearButton, value);
    }

    public void FocusBox() => Box.Focus(FocusState.Programmatic);

    private void OnTextChanged(object sender, TextChangedEventArgs e)
    {
        // Nothing to clear, no clear button.
        ClearButton.Visibility = Box.Text.Length > 0 ? Visibility.Visible : Visibility.Collapsed;
        QueryChanged?.Invoke(this, EventArgs.Empty);
    }

    private void OnKeyDown(object sender, KeyRoutedEventArgs e)
    {
        if (e.Key == VirtualKey.Enter)
        {
            e.Handled = true;
            Submitted?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The focus goes back into the box first, since the clear button hides once the box is empty.
    /// </summary>
    private void OnClear(object sender, RoutedEventArgs e)
    {
        Box.Text = string.Empty;
        FocusBox();
        Submitted?.Invoke(this, EventArgs.Empty);
    }
}
