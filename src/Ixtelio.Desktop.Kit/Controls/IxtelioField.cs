/*
 * Wraps an input with a label line and a hint and error line taken from the template style, and
 * keeps the input's automation label and help text in step with them. Label, Hint and Error share
 * one change callback, Apply, which sets hint and error visibility and then refreshes
 * accessibility. Template parts are only found in OnApplyTemplate, so until then a change reaches
 * only the help text.
 */
using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Controls;

namespace Ixtelio.Desktop.Kit.Controls;

/// <summary>
/// The shared field block: a Label, the input, and either Hint or Error under it.
/// </summary>
public sealed class IxtelioField : ContentControl
{
    public static readonly DependencyProperty LabelProperty =
        DependencyProperty.Register(nameof(Label), typeof(string), typeof(IxtelioField),
            new PropertyMetadata(string.Empty, OnTextChanged));

    public static readonly DependencyProperty HintProperty =
        DependencyProperty.Register(nameof(Hint), typeof(string), typeof(IxtelioField),
            new PropertyMetadata(string.Empty, OnTextChanged));

    public static readonly DependencyProperty ErrorProperty =
        DependencyProperty.Register(nameof(Error), typeof(string), typeof(IxtelioField),
            new PropertyMetadata(string.Empty, OnTextChanged));

    private TextBlock? _labelText;
    private TextBlock? _hintText;
    private TextBlock? _errorText;

    public IxtelioField()
    {
        // A missing style throws here, so the field fails at construction instead of showing
        // without its template parts.
        Style = Microsoft.UI.Xaml.Application.Current.Resources["IxtelioFieldStyle"] as Style
            ?? throw new InvalidOperationException(
                "The desktop kit's IxtelioFieldStyle is not in the application resources.");
        // The wrapper takes no focus, so tabbing lands on the input inside it.
        IsTabStop = false;
        HorizontalContentAlignment = HorizontalAlignment.Stretch;
    }

    public string Label
    {
        get => (string)GetValue(LabelProperty);
        set => SetValue(LabelProperty, value);
    }

    public string Hint
    {
        get => (string)GetValue(HintProperty);
        set => SetValue(HintProperty, value);
    }

    public string Error
    {
        get => (string)GetValue(ErrorProperty);
        set => SetValue(ErrorProperty, value);
    }

    protected override void OnApplyTemplate()
    {
        base.OnApplyTemplate();
        _labelText = GetTemplateChild("LabelText") as TextBlock;
        _hintText = GetTemplateChild("HintText") as TextBlock;
        _errorText = GetTemplateChild("ErrorText") as TextBlock;
        // Property changes made before the template existed found null parts, so they are applied
        // again here.
        Apply();
    }

    protected override void OnContentChanged(object oldContent, object newContent)
    {
        base.OnContentChanged(oldContent, newContent);
        // New content has no label or help text yet, so they are attached to it here.
        ApplyAccessibility();
    }

    private static void OnTextChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        => ((IxtelioField)sender).Apply();

    private void Apply()
    {
        if (_hintText is not null)
            _hintText.Visibility = string.IsNullOrEmpty(Hint) ? Visibility.Collapsed : Visibility.Visible;
        if (_errorText is not null)
            _errorText.Visibility = string.IsNullOrEmpty(Error) ? Visibility.Collapsed : Visibility.Visible;
        ApplyAccessibility();
    }

    /// <summary>
    /// Tells assistive technology that the input answers to the Label and is described by the
    /// Hint or Error below it.
    /// </summary>
    private void ApplyAccessibility()
    {
        // Content that implements IIxtelioLabelled can name an inner element to carry the
        // automation data. Content that is not a UIElement, such as a plain string, gets none.
        var element = (Content as IIxtelioLabelled)?.LabelledElement ?? Content as UIElement;
        if (element is null)
            return;

        if (_labelText is not null)
            AutomationProperties.SetLabeledBy(element, _labelText);
        // Error wins over Hint. With Hint "8+ characters" and Error "Too short" the help text is
        // "Too short". Clearing Error makes it "8+ characters" again.
        AutomationProperties.SetHelpText(element, string.IsNullOrEmpty(Error) ? Hint : Error);
    }
}
