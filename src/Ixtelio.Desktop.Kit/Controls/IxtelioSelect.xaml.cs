using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Controls;

namespace Ixtelio.Desktop.Kit.Controls;

/// <summary>
/// A searchable choice of one option: typing narrows the options by label, choosing one selects its
/// value. A surrounding field labels the box itself.
/// </summary>
public sealed partial class IxtelioSelect : UserControl, IIxtelioLabelled
{
    private IReadOnlyList<IxtelioOption> _options = [];
    private string? _selectedValue;

    public IxtelioSelect() => InitializeComponent();

    /// <summary>Raised whenever the selected value changes, chosen or set.</summary>
    public event EventHandler? SelectionChanged;

    public UIElement LabelledElement => Box;

    /// <summary>Setting new options shows the selected value's label among them, if it has one.</summary>
    public IReadOnlyList<IxtelioOption> Options
    {
        get => _options;
        set
        {
            _options = value ?? [];
            ShowSelected();
        }
    }

    /// <summary>The chosen option's value; null when nothing is chosen.</summary>
    public string? SelectedValue
    {
        get => _selectedValue;
        set
        {
            if (string.Equals(_selectedValue, value, StringComparison.Ordinal))
            {
                return;
            }

            _selectedValue = value;
            ShowSelected();
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public string PlaceholderText { get => Box.PlaceholderText; set => Box.PlaceholderText = value; }

    /// <summary>The automation id of the box the reader types in.</summary>
    public string AutomationId
    {
        get => AutomationProperties.GetAutomationId(Box);
        set => AutomationProperties.SetAutomationId(Box, value);
    }

    private void ShowSelected()
    {
        Box.Text = _options.FirstOrDefault(option => option.Value == _selectedValue)?.Label ?? string.Empty;
    }

    /// <summary>Only the reader's typing narrows the list; an emptied box chooses nothing.</summary>
    private void OnTextChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs args)
    {
        if (args.Reason != AutoSuggestionBoxTextChangeReason.UserInput)
        {
            return;
        }

        sender.ItemsSource = IxtelioOptionSearch.Filter(_options, sender.Text).Select(option => option.Label).ToList();
        if (sender.Text.Length == 0)
        {
            SelectedValue = null;
        }
    }

    /// <summary>A chosen suggestion, or Enter on text that is exactly an option's label, selects it.</summary>
    private void OnQuerySubmitted(AutoSuggestBox sender, AutoSuggestBoxQuerySubmittedEventArgs args)
    {
        string label = args.ChosenSuggestion as string ?? args.QueryText;
        if (IxtelioOptionSearch.Find(_options, label) is { } option)
        {
            SelectedValue = option.Value;
        }
    }
}
