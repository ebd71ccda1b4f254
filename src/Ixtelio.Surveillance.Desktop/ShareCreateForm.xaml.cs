/*
 * Gathers the fields for a new share link: a label, a reason, whether live viewing and talking are
 * allowed, a lifetime and a use count. The form starts with live viewing on, a lifetime of 24 and
 * 5 uses. Validate marks every wrong field at once, focuses the first in top-to-bottom order and
 * returns its message. Body hands the raw lifetime and uses text to ShareLinkDraft.Create. Editing
 * a field or toggling either box clears its error.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Ixtelio.Desktop.Foundation;
using Ixtelio.Shared.Contracts.Surveillance;

namespace Ixtelio.Surveillance.Desktop;

// Each error is shown beside its field, and the first wrong field takes focus.
public sealed partial class ShareCreateForm : UserControl
{
    private readonly IIxtelioStrings _strings;

    public ShareCreateForm(IIxtelioStrings strings)
    {
        InitializeComponent();
        _strings = strings;
        LiveBox.IsChecked = true;
        LifetimeBox.Text = "24";
        UsesBox.Text = "5";
        LabelBox.TextChanged += (_, _) => LabelField.Error = string.Empty;
        ReasonBox.TextChanged += (_, _) => ReasonField.Error = string.Empty;
        LifetimeBox.TextChanged += (_, _) => LifetimeField.Error = string.Empty;
        UsesBox.TextChanged += (_, _) => UsesField.Error = string.Empty;
        // Both boxes clear the shared channel error, since it concerns the pair rather than either
        // box alone.
        LiveBox.Checked += (_, _) => ClearChannelError();
        LiveBox.Unchecked += (_, _) => ClearChannelError();
        TalkBox.Checked += (_, _) => ClearChannelError();
        TalkBox.Unchecked += (_, _) => ClearChannelError();
        ApplyLanguage();
    }

    public string Label => LabelBox.Text.Trim();
    public string Reason => ReasonBox.Text.Trim();
    public bool CanViewLive => LiveBox.IsChecked == true;
    public bool CanTalk => TalkBox.IsChecked == true;

    public CreateShareLinkRequest Body => ShareLinkDraft.Create(Label, Reason, CanViewLive, CanTalk, LifetimeBox.Text, UsesBox.Text);

    public void ApplyLanguage()
    {
        LabelField.Label = _strings.Get("local_sharing_label_label");
        LabelField.Hint = _strings.Get("local_sharing_label_hint");
        ReasonField.Label = _strings.Get("local_sharing_reason_label");
        ReasonField.Hint = _strings.Get("local_sharing_reason_hint");
        LiveField.Label = _strings.Get("local_sharing_live");
        LiveField.Hint = _strings.Get("local_sharing_live_hint");
        TalkField.Label = _strings.Get("local_sharing_talk");
        TalkField.Hint = _strings.Get("local_sharing_talk_hint");
        LifetimeField.Label = _strings.Get("local_sharing_lifetime_label");
        LifetimeField.Hint = _strings.Get("local_sharing_lifetime_hint");
        UsesField.Label = _strings.Get("local_sharing_uses_label");
        UsesField.Hint = _strings.Get("local_sharing_uses_hint");
        // Refreshed only while visible, so a hidden channel error keeps its empty text.
        if (ChannelError.Visibility == Visibility.Visible) ChannelError.Text = _strings.Get("local_sharing_nothing_chosen");
    }

    // Null when the form may be submitted; otherwise the reason beside the first wrong field.
    public string? Validate()
    {
        LabelField.Error = string.Empty;
        ReasonField.Error = string.Empty;
        LifetimeField.Error = string.Empty;
        UsesField.Error = string.Empty;
        ClearChannelError();
        // These are filled with ??= so later checks never replace the earliest failure; for
        // example, an empty label plus uses of "0" marks both fields, focuses LabelBox and returns
        // the label message.
        Control? first = null;
        string? firstMessage = null;
        if (Label.Length == 0)
        {
            LabelField.Error = _strings.Get("local_sharing_label_required");
            first = LabelBox;
            firstMessage = LabelField.Error;
        }

        if (Reason.Length == 0)
        {
            ReasonField.Error = _strings.Get("local_sharing_reason_required");
            first ??= ReasonBox;
            firstMessage ??= ReasonField.Error;
        }

        // Lifetime and uses must be whole numbers of at least 1 per ShareLinkDraft.TryWholeNumber;
        // "0" and text that does not parse both fail.
        if (!ShareLinkDraft.TryWholeNumber(LifetimeBox.Text, out var lifetime) || lifetime < 1)
        {
            LifetimeField.Error = _strings.Get("local_sharing_lifetime_invalid");
            first ??= LifetimeBox;
            firstMessage ??= LifetimeField.Error;
        }

        if (!ShareLinkDraft.TryWholeNumber(UsesBox.Text, out var uses) || uses < 1)
        {
            UsesField.Error = _strings.Get("local_sharing_uses_invalid");
            first ??= UsesBox;
            firstMessage ??= UsesField.Error;
        }

        // At least one of live viewing or talking must be chosen; the error goes to the shared
        // ChannelError text and focus goes to LiveBox.
        if (!CanViewLive && !CanTalk)
        {
            ChannelError.Text = _strings.Get("local_sharing_nothing_chosen");
            ChannelError.Visibility = Visibility.Visible;
            first ??= LiveBox;
            firstMessage ??= ChannelError.Text;
        }

        first?.Focus(FocusState.Programmatic);
        return firstMessage;
    }

    /// <summary>
    /// Empties and collapses the channel error, so ApplyLanguage's visibility check skips it.
    /// </summary>
    private void ClearChannelError()
    {
        ChannelError.Text = string.Empty;
        ChannelError.Visibility = Visibility.Collapsed;
    }
}
