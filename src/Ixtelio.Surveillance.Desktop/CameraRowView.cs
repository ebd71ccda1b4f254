using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using Microsoft.UI.Xaml;
using Ixtelio.Desktop.Foundation;
using Ixtelio.Desktop.Kit;
using Ixtelio.Desktop.Kit.Controls;
using Ixtelio.Shared.Kernel;

namespace Ixtelio.Surveillance.Desktop;

/// <summary>One camera row's presentation: the camera's id and its
/// localized texts, never the model object. Localized only at
/// construction, so a language switch rebuilds the whole list rather
/// than patching rows.</summary>
public sealed class CameraRowView : IIxtelioReadRow
{
    public required Guid Id { get; init; }
    public required string Name { get; init; }
    public required string StateLabel { get; init; }
    public required IxtelioTone Tone { get; init; }
    public required string MetaText { get; init; }
    public required string LastSeenText { get; init; }
    public required string AccessibleName { get; init; }
    /// <summary>
    /// Key is the id in "N" format, 32 hex digits with no hyphens, so it stays stable across
    /// language rebuilds that recreate the row.
    /// </summary>
    public string Key => Id.ToString("N");

    /// <summary>The row's retire action, bound per row because a row
    /// never keeps a model beyond its id.</summary>
    public ICommand? RetireCommand { get; init; }
    public string RetireLabel { get; init; } = string.Empty;
    public string RetireName { get; init; } = string.Empty;
    public string RetireAutomationId { get; init; } = string.Empty;
    /// <summary>
    /// Collapsed by default, so a row built without a retire command shows no retire action.
    /// </summary>
    public Visibility RetireVisibility { get; init; } = Visibility.Collapsed;
}
