namespace Ixtelio.Surveillance.Desktop;

/// <summary>
/// Where the device-camera preview stands; each state has its own status line
/// (<see cref="DeviceCameraChoices.StatusKey"/>).
/// </summary>
public enum DeviceCameraState
{
    Stopped,
    NoCamera,
    Starting,
    Live,
    Failed,
}
