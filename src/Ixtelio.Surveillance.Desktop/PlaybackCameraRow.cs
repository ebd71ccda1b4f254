/*
 * Immutable record pairing one camera with its precomputed display and accessibility text.
 */
using Microsoft.UI.Xaml;

using Ixtelio.Desktop.Kit.Controls;

namespace Ixtelio.Surveillance.Desktop;

public sealed record PlaybackCameraRow(
    CameraRow Camera,
    string Name,
    string Kind,
    string Location,
    Visibility LocationVisibility,
    string ChooseLabel,
    string ChooseName,
    string AutomationId,
    string AccessibleName) : IIxtelioReadRow
{
    /// <summary>
    /// Depends only on the camera's Id, so text changes keep the key.
    /// </summary>
    public string Key => Camera.Id.ToString("N");
}
