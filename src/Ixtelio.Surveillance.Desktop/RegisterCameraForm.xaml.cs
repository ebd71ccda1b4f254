/*
 * Collects a camera's name, optional location and kind. SetKinds hands over the allowed kinds, and
 * CameraKindChoice.For decides whether they are offered as a searchable list, taken automatically
 * from the first entry, or blocked with a note. ApplyKinds rebuilds that part whenever the kinds
 * or the language change, and Validate checks the fields in order and returns only the first
 * error.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Ixtelio.Desktop.Foundation;
using Ixtelio.Desktop.Kit.Controls;

namespace Ixtelio.Surveillance.Desktop;

// The kind is chosen from the kinds given, and a single kind does not make anyone pick from a list.
public sealed partial class RegisterCameraForm : UserControl
{
    private readonly IIxtelioStrings _strings;
    private IReadOnlyList<string> _kinds = [];
    /// <summary>
    /// Set only in Automatic mode; it takes precedence over the list's selection in Kind.
    /// </summary>
    private string? _automaticKind;

    public RegisterCameraForm(IIxtelioStrings strings)
    {
        InitializeComponent();
        _strings = strings;
        KindSelect.AutomationId = "KindSelect";
        NameBox.TextChanged += (_, _) => NameField.Error = string.Empty;
        KindSelect.SelectionChanged += (_, _) => KindField.Error = string.Empty;
        ApplyLanguage();
    }

    public string CameraName => NameBox.Text.Trim();
    /// <summary>
    /// A blank location becomes null rather than an empty string.
    /// </summary>
    public string? Location => string.IsNullOrWhiteSpace(LocationBox.Text) ? null : LocationBox.Text.Trim();
    public string? Kind => _automaticKind ?? KindSelect.SelectedValue;

    public void SetKinds(IReadOnlyList<string> kinds)
    {
        _kinds = kinds;
        ApplyKinds();
    }

    public void ApplyLanguage()
    {
        NameField.Label = _strings.Get("local_camera_name_label");
        NameField.Hint = _strings.Get("local_camera_name_hint");
        KindField.Label = _strings.Get("local_camera_kind_label");
        KindField.Hint = _strings.Get("local_camera_kind_hint");
        LocationField.Label = _strings.Get("local_camera_location_label");
        LocationField.Hint = _strings.Get("local_camera_location_hint");
        KindSelect.PlaceholderText = _strings.Get("local_camera_kind_search");
        // Rerun here because the option labels and the note text are localized.
        ApplyKinds();
    }

    // Null when the form may be submitted; otherwise the reason beside the field that needs it.
    public string? Validate()
    {
        NameField.Error = string.Empty;
        KindField.Error = string.Empty;
        if (string.IsNullOrWhiteSpace(NameBox.Text))
        {
            NameField.Error = _strings.Get("local_camera_name_required");
            return NameField.Error;
        }

        // Checked before Kind, so a blocked choice reports that no kind is available rather than
        // asking the user to pick one.
        if (CameraKindChoice.For(_kinds) == CameraKindChoice.Mode.Blocked)
        {
            KindField.Error = _strings.Get("local_camera_kind_none");
            return KindField.Error;
        }

        if (Kind is null)
        {
            KindField.Error = _strings.Get("local_camera_kind_required");
            return KindField.Error;
        }

        return null;
    }

    private void ApplyKinds()
    {
        var mode = CameraKindChoice.For(_kinds);
        var searchable = mode == CameraKindChoice.Mode.Searchable;
        KindSelect.Visibility = searchable ? Visibility.Visible : Visibility.Collapsed;
        KindNoteText.Visibility = searchable ? Visibility.Collapsed : Visibility.Visible;
        // Reset to null in every other mode, so a kind taken from an earlier list does not linger
        // after SetKinds.
        _automaticKind = mode == CameraKindChoice.Mode.Automatic ? _kinds[0] : null;
        if (searchable)
        {
            KindSelect.Options = _kinds.Select(kind => new IxtelioOption(CameraLabels.Kind(kind, _strings), kind)).ToList();
            KindNoteText.Text = string.Empty;
        }
        else
        {
            // Automatic mode names the chosen kind in the note; otherwise the no-kind text is
            // shown.
            KindNoteText.Text = mode == CameraKindChoice.Mode.Automatic
                ? _strings.Format("local_camera_kind_automatic", CameraLabels.Kind(_kinds[0], _strings))
                : _strings.Get("local_camera_kind_none");
        }
    }
}
