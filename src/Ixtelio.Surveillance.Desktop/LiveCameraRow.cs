namespace Ixtelio.Surveillance.Desktop;

using System;

using Microsoft.UI.Xaml;

using Ixtelio.Desktop.Kit.Controls;

/// <summary>One row of the workspace-select camera picker: one linked camera a live session can watch. A keyed
/// record value (<see cref="IIxtelioReadRow.Key" /> is its <see cref="Id" />) with a non-null <see cref="Name" />
/// for the title. The watch chip's label and the row's accessible name are carried with the row.</summary>
/// <param name="Id">The camera's instance id (the row's stable key).</param>
/// <param name="Name">The camera's name (the row's title).</param>
/// <param name="Kind">The camera kind (the row's meta line, alongside its location).</param>
/// <param name="Location">The camera location (the row's meta line, empty when the operator never set one).</param>
/// <param name="LocationVisibility">Whether the meta line shows the location.</param>
/// <param name="LastSeen">The camera last-seen label (the row's secondary line).</param>
/// <param name="WatchLabel">The chip wording for the watch state.</param>
/// <param name="WatchName">The plain accessible name for that state.</param>
/// <param name="AutomationId">The row's UI-automation id.</param>
/// <param name="CanWatch">True when the row's camera can be watched.</param>
/// <param name="AccessibleName">The row's plain description for a screen reader.</param>
public sealed record LiveCameraRow(
    Guid Id,
    String Name,
    String Kind,
    String Location,
    Visibility LocationVisibility,
    String LastSeen,
    String WatchLabel,
    String WatchName,
    String AutomationId,
    Boolean CanWatch,
    String AccessibleName) : IIxtelioReadRow
{
    /// <summary>The stable row key - the camera's id in its "N" form.</summary>
    public String Key => Id.ToString("N");
}
