using Microsoft.UI.Xaml;
using Ixtelio.Desktop.Kit.Controls;
using Ixtelio.Shared.Contracts.Surveillance;

namespace Ixtelio.Surveillance.Desktop;

/// <summary>
/// A recorded-play row: <see cref="State"/> is the evidence sentence; <see cref="Meta"/> the line beneath
/// it; <see cref="Failure"/> the independent failure line with its own visibility; <see cref="PlayLabel"/>
/// the play commit with its own visibility. The row is keyed by the recording's id.
/// </summary>
public sealed record PlaybackRecordingRow(
    string State,
    string Meta,
    string Failure,
    Visibility FailureVisibility,
    string PlayLabel,
    Visibility PlayVisibility,
    string AutomationId,
    string AccessibleName,
    RecordingResponse Recording) : IIxtelioReadRow
{
    /// <summary>
    /// The key depends only on the recording's id, so a row rebuilt with new text or visibility
    /// keeps its identity. The "recording:" prefix keeps it apart from keys built from other ids.
    /// </summary>
    public string Key => "recording:" + Recording.Id.ToString("N");
}
