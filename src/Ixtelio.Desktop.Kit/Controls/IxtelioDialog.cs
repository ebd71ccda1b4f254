using System;
using System.Threading.Tasks;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace Ixtelio.Desktop.Kit.Controls;

/// <summary>
/// The result a dialog's action returns. A failure keeps the dialog open and shows its words;
/// success closes it.
/// </summary>
public sealed record IxtelioDialogResult(bool Succeeded, string? Failure)
{
    public static IxtelioDialogResult Ok { get; } = new(true, null);
    /// <summary>
    /// A failure with no message: the dialog stays open but shows no error.
    /// </summary>
    public static IxtelioDialogResult NotReady { get; } = new(false, null);

    public static IxtelioDialogResult Refused(string message) => new(false, message);
}

/// <summary>
/// A dialog built from the design system's own blocks. Actions that cannot be undone show
/// their primary button in the danger style.
/// </summary>
public sealed class IxtelioDialog
{
    private readonly IxtelioContentDialog _dialog;
    private readonly IxtelioDialogBody _body;
    private readonly ContentControl _host;
    private readonly TextBlock _explanation;
    /// <summary>
    /// Reset to Cancelled on every ShowAsync, so an outcome from an earlier showing never leaks
    /// into the next.
    /// </summary>
    private IxtelioDialogOutcome _outcome;
    private bool _running;

    public IxtelioDialog(XamlRoot root)
    {
        _body = new IxtelioDialogBody();
        _host = new ContentControl { HorizontalContentAlignment = HorizontalAlignment.Stretch };
        _explanation = new TextBlock
        {
            Style = Application.Current.Resources["IxtelioBodyTextStyle"] as Style,
            TextWrapping = TextWrapping.Wrap,
        };

        var stack = new StackPanel
        {
            Spacing = IxtelioToken.Value("IxtelioSpaceBase"),
        };
        stack.Children.Add(_explanation);
        stack.Children.Add(_host);
        stack.Children.Add(_body);

        _dialog = new IxtelioContentDialog
        {
            XamlRoot = root,
            // The root reports the theme resolved for this app; dialogs living in their own
            // window do not always pick that up on their own.
            RequestedTheme = (root.Content as FrameworkElement)?.ActualTheme
                ?? ElementTheme.Default,
            Content = stack,
        };
        _dialog.PrimaryButtonClick += OnPrimaryButtonClick;
        // While the action runs, any close request, Escape or the close button included, is
        // refused.
        _dialog.Closing += (_, args) => args.Cancel = _running;
    }

    public object? Content { get => _host.Content; set => _host.Content = value; }

    public string Title { get => _dialog.Title as string ?? string.Empty; set => _dialog.Title = value; }
    public string Body { get => _explanation.Text; set => _explanation.Text = value; }
    public string BusyLabel { get => _body.BusyLabel; set => _body.BusyLabel = value; }
    public string PrimaryLabel { get => _dialog.PrimaryButtonText; set => _dialog.PrimaryButtonText = value; }
    public string CloseLabel { get => _dialog.CloseButtonText; set => _dialog.CloseButtonText = value; }
    public Microsoft.UI.Xaml.Controls.ContentDialogButton DefaultButton { get => _dialog.DefaultButton; set => _dialog.DefaultButton = value; }

    /// <summary>
    /// True for actions that cannot be undone. Destructive dialogs use the danger style for
    /// the primary button instead of the primary style.
    /// </summary>
    public bool Destructive { get; init; }

    /// <summary>
    /// Runs when the primary button is pressed. The dialog shows busy and disables input while
    /// it runs; on success the dialog closes, on failure it stays open and shows the message.
    /// </summary>
    public Func<Task<IxtelioDialogResult>>? PrimaryAction { get; set; }

    public async Task<IxtelioDialogOutcome> ShowAsync()
    {
        _outcome = IxtelioDialogOutcome.Cancelled;
        // Chosen at show time because Destructive is init-only and the content dialog restyles on
        // open.
        _dialog.PrimaryStyleKey = Destructive
            ? "IxtelioDangerButtonStyle" : "IxtelioPrimaryButtonStyle";
        var result = await _dialog.ShowAsync();
        // Primary is reported as success; otherwise the outcome tracks the last action run, so a
        // press that failed and was then dismissed yields Failed rather than Cancelled.
        return result == ContentDialogResult.Primary ? IxtelioDialogOutcome.Succeeded : _outcome;
    }

    private async void OnPrimaryButtonClick(
        ContentDialog sender, ContentDialogButtonClickEventArgs args)
    {
        // With no action the press falls through and the dialog closes with the Primary result.
        if (PrimaryAction is null)
            return;

        // Cancel must be set before the first await, since the dialog reads it when the handler
        // returns synchronously.
        args.Cancel = true;
        sender.IsPrimaryButtonEnabled = false;
        _body.IsBusy = true;
        // An earlier failure message is cleared before each new attempt.
        _body.ClearError();
        _running = true;

        // An action that throws counts as a refusal with its message, so the dialog leaves its
        // busy state and can still be closed.
        IxtelioDialogResult result;
        try
        {
            result = await PrimaryAction();
        }
        catch (Exception error)
        {
            result = IxtelioDialogResult.Refused(error.Message);
        }

        // _running must be cleared before Hide, or the Closing handler would cancel the close.
        _running = false;
        _body.IsBusy = false;
        sender.IsPrimaryButtonEnabled = true;

        if (result.Succeeded)
        {
            _outcome = IxtelioDialogOutcome.Succeeded;
            sender.Hide();
        }
        else
        {
            _outcome = IxtelioDialogOutcome.Failed;
            if (!string.IsNullOrEmpty(result.Failure))
                _body.ShowError(result.Failure);
        }
    }
}
