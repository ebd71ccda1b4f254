/*
 * Wraps a password box in a labelled field whose label, hint and required-input error come from
 * string keys given at construction. Callers check for input, read the value and clear it through
 * this control.
 */
using Microsoft.UI.Xaml;
using Ixtelio.Desktop.Foundation;
#pragma warning disable CA1416
using Ixtelio.Desktop.Kit.Controls;
using Microsoft.UI.Xaml.Controls;

namespace Ixtelio.Surveillance.Desktop;

public sealed partial class PasswordForm : UserControl
{
    private readonly IIxtelioStrings _strings;
    private readonly string _labelKey;
    private readonly string _hintKey;
    private readonly string _requiredKey;

    public PasswordForm(
        IIxtelioStrings strings,
        string labelKey,
        string hintKey,
        string requiredKey)
    {
        this.InitializeComponent();
        _strings = strings;
        _labelKey = labelKey;
        _hintKey = hintKey;
        _requiredKey = requiredKey;
        // Any edit removes a shown required error, so the error stays only until the user types
        // again.
        PasswordBox.PasswordChanged += (_, _) => PasswordField.Error = string.Empty;
        ApplyLanguage();
    }

    public string Password => PasswordBox.Password;

    public void ApplyLanguage()
    {
        PasswordField.Label = _strings.Get(_labelKey);
        PasswordField.Hint = _strings.Get(_hintKey);
    }

    /// <summary>
    /// Returns null when something was typed. Otherwise it shows the localized required message,
    /// moves focus to the box and returns that same text.
    /// </summary>
    public string? Validate()
    {
        PasswordField.Error = string.Empty;
        if (Password.Length > 0)
        {
            return null;
        }

        PasswordField.Error = _strings.Get(_requiredKey);
        PasswordBox.Focus(FocusState.Programmatic);
        return PasswordField.Error;
    }

    public void Clear() => PasswordBox.Password = string.Empty;
}
