/*
 * Shows an issued share link in a text box and lets the user copy it to the clipboard, reporting
 * success or failure in a note below. The link text is blanked when the control unloads.
 * ApplyLanguage re-reads every label and re-derives the note from the last copy result, but only
 * once a copy attempt has made the note visible.
 */
using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Ixtelio.Desktop.Foundation;
using Ixtelio.Desktop.Kit;
using Windows.ApplicationModel.DataTransfer;

namespace Ixtelio.Surveillance.Desktop;

public sealed partial class ShareIssuedForm : UserControl
{
    private readonly IIxtelioStrings _strings;
    private bool _copied;

    public ShareIssuedForm(IIxtelioStrings strings, string link)
    {
        InitializeComponent();
        _strings = strings;
        LinkBox.Text = link;
        // Clearing on Unloaded removes the link from the box as soon as the control leaves the
        // visual tree.
        Unloaded += (_, _) => Clear();
        ApplyLanguage();
    }

    public void ApplyLanguage()
    {
        LinkField.Label = _strings.Get("local_sharing_issued_label");
        LinkField.Hint = _strings.Get("local_sharing_issued_hint");
        CopyText.Text = _strings.Get("local_sharing_copy");
        Microsoft.UI.Xaml.Automation.AutomationProperties.SetName(CopyButton, CopyText.Text);
        // Before any copy the note is hidden and _copied is false, so refreshing it then would
        // prepare a failure message for a copy that never happened.
        if (CopyNote.Visibility == Microsoft.UI.Xaml.Visibility.Visible)
        {
            CopyNote.Text = _strings.Get(_copied ? "local_sharing_copied" : "local_sharing_copy_failed");
        }
    }

    public void Clear()
    {
        LinkBox.Text = string.Empty;
    }

    private void OnCopy(object sender, RoutedEventArgs e)
    {
        // Reset first so that an exception at any step of the try leaves the note reporting
        // failure.
        _copied = false;
        try
        {
            var package = new DataPackage();
            package.SetText(LinkBox.Text);
            Clipboard.SetContent(package);
            // Flush sits inside the try, so a failure here also counts as a failed copy.
            Clipboard.Flush();
            _copied = true;
        }
        catch (Exception)
        {
            _copied = false;
        }
        CopyNote.Text = _strings.Get(_copied ? "local_sharing_copied" : "local_sharing_copy_failed");
        CopyNote.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
    }
}
