/*
 * Builds a WinUI card for one KYC field draft: a state row, the labelled field body, and optional
 * notes about a proposed value and a decision reason, all stacked in the panel exposed as Root.
 * The body is one of three kinds: a note for document fields, a read-only display for fields that
 * cannot be edited, or an editor control. Each editor's change handler first copies the new value
 * into the draft's Text and then raises Changed. The field wrapper is kept so ShowError can set
 * its message, and the editor, when there is one, is kept so FocusInput can reach it.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Controls;
using Ixtelio.Desktop.Foundation;
using Ixtelio.Desktop.Kit;
using Ixtelio.Desktop.Kit.Controls;
using Ixtelio.Shared.Contracts.Surveillance;
using System.Globalization;

namespace Ixtelio.Surveillance.Desktop;

/// <summary>One KYC field as a reusable WinUI card.</summary>
public sealed class KycFieldCard
{
    /// <summary>
    /// The wrapper that carries label, hint and validation message; ShowError writes its Error.
    /// </summary>
    readonly IxtelioField _field;
    /// <summary>
    /// Null for document and read-only fields, so FocusInput does nothing for them.
    /// </summary>
    readonly Control? _input;

    public KycFieldCard(KycFieldDraft draft, IIxtelioStrings strings)
    {
        Draft = draft;
        var panel = new StackPanel
        {
            Spacing = IxtelioToken.Value("IxtelioSpaceTight"),
        };

        var view = draft.View;
        panel.Children.Add(Meta(strings, view));
        (_field, _input) = Field(draft, strings);
        panel.Children.Add(_field);

        // Only a note that a proposal exists is added; the proposed text or document itself is not
        // shown on the card.
        if (view.ProposedText is not null || view.ProposedDocumentId is not null)
        {
            panel.Children.Add(
                IxtelioComposition.Hint(strings.Get("local_kyc_field_proposed")));
        }

        // Fact appends to the panel itself instead of returning an element; a null or empty reason
        // adds nothing.
        if (!string.IsNullOrEmpty(view.DecisionReason))
        {
            IxtelioComposition.Fact(
                panel,
                strings.Get("local_kyc_field_reason"),
                view.DecisionReason);
        }

        Root = panel;
    }

    public KycFieldDraft Draft { get; }

    public FrameworkElement Root { get; }

    /// <summary>
    /// Raised after the edit has already been written to Draft.Text, so handlers can read the new
    /// value from Draft; the sender is the editing control.
    /// </summary>
    public event EventHandler? Changed;

    /// <summary>Shows or clears the field's own validation message.</summary>
    public void ShowError(string? message) => _field.Error = message;

    /// <summary>Puts focus on the editing control when there is one.</summary>
    public void FocusInput() => _input?.Focus(FocusState.Programmatic);

    private void RaiseChanged(object sender) => Changed?.Invoke(sender, EventArgs.Empty);

    private static UIElement Meta(IIxtelioStrings strings, KycFieldView view)
    {
        var panel = new StackPanel
        {
            Orientation = Orientation.Horizontal,
            Spacing = IxtelioToken.Value("IxtelioSpaceSnug"),
        };
        // An unrecognised state gives a null key, which Word turns into the unknown-state word,
        // and the Quiet tone.
        panel.Children.Add(new IxtelioStatePill
        {
            Label = KycLabels.Word(strings, KycLabels.FieldStateKey(view.State)),
            Tone = KycLabels.FieldTone(view.State),
        });
        if (view.IsRequired)
        {
            panel.Children.Add(new TextBlock
            {
                Text = strings.Get("local_kyc_required"),
                Style = Application.Current.Resources["IxtelioHintStyle"] as Style,
                VerticalAlignment = VerticalAlignment.Center,
                TextWrapping = TextWrapping.Wrap,
            });
        }
        return panel;
    }

    private (IxtelioField, Control?) Field(KycFieldDraft draft, IIxtelioStrings strings)
    {
        var view = draft.View;
        var field = new IxtelioField
        {
            Label = KycLabels.Sentence(strings, view.LabelKey, "local_kyc_missing_label"),
            Hint = Hint(strings, view.HintKey),
        };

        // The document check comes before the editable check, so a document field never gets an
        // editor, whatever IsEditable says.
        if (draft.IsDocument)
        {
            field.Content = IxtelioComposition.Stack(
                IxtelioComposition.Body(strings.Get(draft.DocumentId is null
                    ? "local_kyc_document_none" : "local_kyc_document_supplied")),
                IxtelioComposition.Hint(strings.Get("local_kyc_document_note")));
            return (field, null);
        }

        if (!draft.IsEditable)
        {
            field.Content = ReadOnly(draft, strings);
            return (field, null);
        }

        var (input, content) = Editor(draft, strings);
        // IxtelioSelect takes its automation id through its own property, while other controls
        // take the attached property; both get "Kyc" plus the sanitised path.
        if (input is IxtelioSelect select)
        {
            select.AutomationId = "Kyc" + SafeId(view.Path);
        }
        else
        {
            AutomationProperties.SetAutomationId(input, "Kyc" + SafeId(view.Path));
        }
        field.Content = content;
        return (field, input);
    }

    private static UIElement ReadOnly(KycFieldDraft draft, IIxtelioStrings strings)
    {
        // Empty text shows the not-supplied word even for sensitive fields, so no show button is
        // built then.
        if (draft.Text.Length == 0)
        {
            return IxtelioComposition.Body(strings.Get("local_kyc_not_supplied"));
        }

        if (!draft.View.IsSensitive)
        {
            return IxtelioComposition.Body(KycFieldText.Display(draft, strings));
        }

        // The display text is worked out once, when the card is built; the toggle only swaps
        // between it and the masked word.
        var text = KycFieldText.Display(draft, strings);
        var panel = new StackPanel
        {
            Spacing = IxtelioToken.Value("IxtelioSpaceTight"),
        };
        var value = IxtelioComposition.Body(strings.Get("local_kyc_masked"));
        // Captured by the click handler, so each card keeps its own shown or hidden state,
        // starting hidden.
        var shown = false;
        // A sensitive value stays masked until it is shown on request.
        var toggle = new Button
        {
            Content = strings.Get("local_kyc_show"),
            Style = Application.Current.Resources["IxtelioSecondaryButtonStyle"] as Style,
        };
        AutomationProperties.SetAutomationId(toggle, "KycShow" + SafeId(draft.View.Path));
        toggle.Click += (_, _) =>
        {
            shown = !shown;
            value.Text = shown ? text : strings.Get("local_kyc_masked");
            toggle.Content = strings.Get(shown ? "local_kyc_hide" : "local_kyc_show");
        };
        panel.Children.Add(value);
        panel.Children.Add(toggle);
        return panel;
    }

    /// <summary>
    /// Chooses the control by the ordinal Kind string: "Select" and "Date" get their own controls,
    /// and every other kind gets text entry. It returns the same control twice, once as the focus
    /// target and once as the content.
    /// </summary>
    private (Control, UIElement) Editor(KycFieldDraft draft, IIxtelioStrings strings)
    {
        var view = draft.View;
        switch (view.Kind)
        {
            case "Select":
            {
                var select = new IxtelioSelect
                {
                    PlaceholderText = strings.Get("local_kyc_select_prompt"),
                    Options = view.Options
                        .Select(option => new IxtelioOption(
                            KycLabels.Sentence(strings, option.LabelKey, "local_kyc_missing_option"),
                            option.Value))
                        .ToList(),
                    SelectedValue = draft.Text.Length == 0 ? null : draft.Text,
                };
                select.SelectionChanged += (_, _) =>
                {
                    // A cleared selection is stored as the empty string, so Text is never set to
                    // null here.
                    draft.Text = select.SelectedValue ?? string.Empty;
                    RaiseChanged(select);
                };
                return (select, select);
            }
            case "Date":
            {
                // ParseDate gives null for empty or malformed text, so the picker starts blank
                // instead of failing.
                var picker = new CalendarDatePicker
                {
                    PlaceholderText = strings.Get("local_kyc_date_placeholder"),
                    Date = ParseDate(draft.Text),
                };
                picker.DateChanged += (_, _) =>
                {
                    // Writes back in the same invariant year-month-day form that ParseDate reads,
                    // with a four-digit year and two-digit month and day; clearing the picker
                    // stores the empty string.
                    draft.Text = picker.Date is { } date
                        ? date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
                        : string.Empty;
                    RaiseChanged(picker);
                };
                return (picker, picker);
            }
            default:
                // Sensitive free text uses a PasswordBox in Peek mode, so the value is hidden
                // except while it is being revealed.
                if (view.IsSensitive)
                {
                    var secretBox = new PasswordBox
                    {
                        Password = draft.Text,
                        PasswordRevealMode = PasswordRevealMode.Peek,
                    };
                    secretBox.PasswordChanged += (_, _) =>
                    {
                        draft.Text = secretBox.Password;
                        RaiseChanged(secretBox);
                    };
                    return (secretBox, secretBox);
                }
                var box = new TextBox
                {
                    Text = draft.Text,
                    MaxLength = view.MaxLength > 0 ? view.MaxLength : 0,
                    AcceptsReturn = string.Equals(view.Kind, "LongText", StringComparison.Ordinal),
                    TextWrapping = TextWrapping.Wrap,
                };
                box.TextChanged += (_, _) =>
                {
                    draft.Text = box.Text;
                    RaiseChanged(box);
                };
                return (box, box);
        }
    }

    /// <summary>
    /// Accepts only the exact yyyy-MM-dd form and returns midnight at zero offset, so the picker
    /// shows the stored day; anything else gives null.
    /// </summary>
    private static DateTimeOffset? ParseDate(string text)
    {
        if (!DateOnly.TryParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture,
                DateTimeStyles.None, out var date))
        {
            return null;
        }
        return new DateTimeOffset(date.ToDateTime(TimeOnly.MinValue), TimeSpan.Zero);
    }

    /// <summary>
    /// A lookup that returns the key unchanged is taken as having no entry, so the field shows no
    /// hint instead of the raw key.
    /// </summary>
    private static string Hint(IIxtelioStrings strings, string key)
    {
        var text = strings.Get(key);
        return string.Equals(text, key, StringComparison.Ordinal) ? string.Empty : text;
    }

    /// <summary>
    /// Replaces every character that is not a letter or digit with an underscore and keeps the
    /// length, so "address.city" becomes "address_city" and the toggle id becomes
    /// "KycShowaddress_city".
    /// </summary>
    private static string SafeId(string path) => new(path.Select(c => char.IsLetterOrDigit(c) ? c : '_').ToArray());
}
