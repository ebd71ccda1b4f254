/*
 * Wraps a single text box whose label, hint and missing-reason error are read from keys given at
 * construction, so ApplyLanguage can re-read them after a language change; Validate rejects an
 * empty or whitespace-only reason.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Ixtelio.Desktop.Foundation;

namespace Ixtelio.Surveillance.Desktop;

// A required reason field whose label, hint and missing-reason message come from the caller's keys.
public sealed partial class ReasonForm : UserControl
{
    private readonly IIxtelioStrings _strings;
    private readonly string _labelKey;
    private readonly string _hintKey;
    private readonly string _requiredKey;

    public ReasonForm(IIxtelioStrings strings, string labelKey, string hintKey, string requiredKey)
    {
        InitializeComponent();
        _strings = strings;
        _labelKey = labelKey;
        _hintKey = hintKey;
        _requiredKey = requiredKey;
        // Typing clears a shown error right away.
        ReasonBox.TextChanged += (_, _) => ReasonField.Error = string.Empty;
        ApplyLanguage();
    }

    public string Reason => ReasonBox.Text.Trim();

    public void ApplyLanguage()
    {
        ReasonField.Label = _strings.Get(_labelKey);
        ReasonField.Hint = _strings.Get(_hintKey);
    }

    /// <summary>
    /// Clears the old error first; because Reason is trimmed, spaces alone count as missing, which
    /// sets the error, moves focus to the box and returns the error text.
    /// </summary>
    public string? Validate()
    {
        ReasonField.Error = string.Empty;
        if (Reason.Length > 0) return null;
        ReasonField.Error = _strings.Get(_requiredKey);
        ReasonBox.Focus(FocusState.Programmatic);
        return ReasonField.Error;
    }
}
