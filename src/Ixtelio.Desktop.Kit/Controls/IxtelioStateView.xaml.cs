using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Ixtelio.Desktop.Foundation;

namespace Ixtelio.Desktop.Kit.Controls;

/// <summary>The loading, empty, error and offline surround everything else stands in front of, together with the
/// retry every failure state carries. <c>Ixtelio.Desktop.Kit/UI_PRINCIPLES.md</c>.</summary>
public sealed partial class IxtelioStateView : UserControl
{
    private IxtelioStateKind _kind;

    public IxtelioStateView()
    {
        InitializeComponent();
        // Applies the default Loading state at once, so only the ring shows until Kind is set.
        Apply();
    }

    /// <summary>Raised when the retry button is clicked.</summary>
    public event EventHandler? RetryRequested;

    public IxtelioStateKind Kind
    {
        get => _kind;
        set
        {
            _kind = value;
            Apply();
        }
    }

    public string Title
    {
        get => TitleText.Text;
        set => TitleText.Text = value;
    }

    public string Body
    {
        get => BodyText.Text;
        set => BodyText.Text = value;
    }

    /// <summary>
    /// Setting Icon does not call Apply, so visibility only follows a change to Kind or RetryLabel.
    /// OfflineIcon keeps its own name.
    /// </summary>
    public string Icon { get => _icon; set { _icon = value; EmptyIcon.IconName = value; ErrorIcon.IconName = value; } }

    private string _icon = string.Empty;

    public string RetryLabel
    {
        get => _retryLabel;
        set
        {
            _retryLabel = value;
            RetryButton.Content = value;
            // Calling Apply here lets an empty label hide the retry button, and a non-empty one
            // show it.
            Apply();
        }
    }
    private string _retryLabel = string.Empty;

    /// <summary>Moves focus to the retry button when it is visible.</summary>
    public void FocusRetry()
    {
        if (RetryButton.Visibility == Visibility.Visible)
        {
            RetryButton.Focus(FocusState.Programmatic);
        }
    }

    /// <summary>Shows the state that <paramref name="kind"/> maps to, with the title and body that
    /// <paramref name="words"/> gives for it and its retry label. Throws <see cref="ArgumentNullException"/> when
    /// <paramref name="words"/> is null.</summary>
    public void ShowFailure(ApiFailureKind kind, IxtelioFailureWords words)
    {
        // Checks words before anything changes, so a null argument leaves the current state
        // untouched.
        ArgumentNullException.ThrowIfNull(words);

        IxtelioStateKind phase = IxtelioStateChoice.Failure(kind);
        (string title, string body) = words.For(phase);

        // Kind is set before Icon, so Apply runs with the previous icon; RetryLabel is set last
        // and calls Apply again, which settles visibility with the new icon.
        Kind = phase;
        // Only Error gets an icon here; for other states the empty name keeps the Empty and Error
        // icons hidden.
        Icon = phase == IxtelioStateKind.Error ? "error" : string.Empty;
        Title = title;
        Body = body;
        RetryLabel = words.RetryLabel;
    }

    private void Apply()
    {
        Ring.Visibility = _kind == IxtelioStateKind.Loading ? Visibility.Visible : Visibility.Collapsed;
        Ring.IsActive = _kind == IxtelioStateKind.Loading;

        // A state icon shows only when its kind matches and an icon name is set; the offline icon
        // carries its own name.
        EmptyIcon.Visibility = _kind == IxtelioStateKind.Empty && _icon.Length > 0 ? Visibility.Visible : Visibility.Collapsed;
        ErrorIcon.Visibility = _kind == IxtelioStateKind.Error && _icon.Length > 0 ? Visibility.Visible : Visibility.Collapsed;
        OfflineIcon.Visibility = _kind == IxtelioStateKind.Offline ? Visibility.Visible : Visibility.Collapsed;

        // Retry is offered only for Error and Offline, and only with a non-empty label.
        RetryButton.Visibility = (_kind == IxtelioStateKind.Error || _kind == IxtelioStateKind.Offline)
            && _retryLabel.Length > 0
            ? Visibility.Visible
            : Visibility.Collapsed;
    }

    /// <summary>
    /// Listeners get this view as the sender, with no extra data.
    /// </summary>
    private void OnRetry(object sender, RoutedEventArgs e) => RetryRequested?.Invoke(this, EventArgs.Empty);
}
