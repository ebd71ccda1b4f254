using System;
using System.Collections.Generic;

namespace Ixtelio.Surveillance.Desktop;

/// <summary>Pure decisions for the device-camera control surface.</summary>
public static class DeviceCameraChoices
{
    /// <summary>Selector labels for enumerated devices; empty-named devices get a numbered fallback.</summary>
    public static IReadOnlyList<string> Labels(IReadOnlyList<string> names, Func<int, string> fallback)
    {
        var labels = new List<string>(names.Count);
        for (var index = 0; index < names.Count; index++)
        {
            // Null or whitespace-only names count as empty; other names are trimmed.
            var name = names[index]?.Trim() ?? string.Empty;
            // The fallback gets a 1-based position, so the third unnamed device receives
            // fallback(3).
            labels.Add(name.Length == 0 ? fallback(index + 1) : name);
        }
        return labels;
    }

    /// <summary>Localized status label key of a device-camera state.</summary>
    public static string StatusKey(DeviceCameraState state) => state switch
    {
        DeviceCameraState.NoCamera => "local_devicecamera_none",
        DeviceCameraState.Starting => "local_devicecamera_starting",
        DeviceCameraState.Live => "local_devicecamera_live",
        DeviceCameraState.Failed => "local_devicecamera_failed",
        _ => "local_devicecamera_stopped",
    };
}
