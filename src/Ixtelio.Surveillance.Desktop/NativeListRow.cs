/*
 * One row of the people tree and of the list pages: its texts, its state pill and one optional
 * action. Whatever a row leaves empty stays hidden, and the row's accessible name is read off the
 * texts it shows, so a screen reader and the search hear the same sentence the eye sees.
 */
using Microsoft.UI.Xaml;
using Ixtelio.Desktop.Kit;
using Ixtelio.Desktop.Kit.Controls;

namespace Ixtelio.Surveillance.Desktop;

/// <summary>
/// A read-list row. The action fields go together: a row without <see cref="ActionLabel"/> shows
/// no action.
/// </summary>
public sealed class NativeListRow : IIxtelioReadRow
{
    public required string Key { get; init; }
    public required string Title { get; init; }
    public string Subtitle { get; init; } = string.Empty;
    public string StateLabel { get; init; } = string.Empty;
    public IxtelioTone StateTone { get; init; } = IxtelioTone.Quiet;
    public string Facts { get; init; } = string.Empty;

    /// <summary>The left margin that shows the row's depth in a tree.</summary>
    public Thickness Indent { get; init; }

    public string? ActionLabel { get; init; }
    public string? ActionId { get; init; }
    public string? ActionName { get; init; }

    public Visibility SubtitleVisibility => Shown(Subtitle);
    public Visibility StateVisibility => Shown(StateLabel);
    public Visibility FactsVisibility => Shown(Facts);
    public Visibility ActionVisibility => Shown(ActionLabel);

    /// <summary>
    /// The shown texts in reading order, title first, joined into one sentence.
    /// </summary>
    public string AccessibleName => string.Join(
        ", ",
        new[] { Title, Subtitle, StateLabel, Facts }.Where(text => !string.IsNullOrWhiteSpace(text)));

    private static Visibility Shown(string? text)
        => string.IsNullOrWhiteSpace(text) ? Visibility.Collapsed : Visibility.Visible;
}
