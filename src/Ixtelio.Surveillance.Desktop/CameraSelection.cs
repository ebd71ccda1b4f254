using System;
using System.Collections.Generic;
using System.Linq;

namespace Ixtelio.Surveillance.Desktop;

/// <summary>Keeps a device-camera selection that is still present
/// across a camera refresh and otherwise falls back to the first
/// camera.</summary>
public static class CameraSelection
{
    /// <summary>Returns the id of the camera that should stay selected:
    /// the previously chosen one when it is among the enumerated
    /// cameras, otherwise the first camera; none when there are none.</summary>
    public static string? Keep(IReadOnlyList<CameraRow> cameras, string? chosenId)
    {
        ArgumentNullException.ThrowIfNull(cameras);
        // An empty list yields no selection rather than throwing on cameras[0].
        if (cameras.Count == 0) return null;
        // Ids are compared as strings ignoring case, so a chosen id saved in another letter case
        // still matches; a null or unknown chosen id falls back to the first camera.
        return (cameras.FirstOrDefault(camera => string.Equals(camera.Id.ToString(), chosenId, StringComparison.OrdinalIgnoreCase))
                ?? cameras[0]).Id.ToString();
    }
}
