/*
 * Checks the device camera page's choices without UI: picker labels are trimmed or given numbered
 * fallbacks, and each state maps to one status key in enum order.
 */
using Ixtelio.Surveillance.Desktop;
using Xunit;

namespace Ixtelio.Tests.Surveillance;

/// <summary>The device camera page's picker labels and status words (DeviceCameraPage.ApplyDevices, ShowState).</summary>
public class DeviceCameraTests
{
    [Fact]
    public void Blank_names_get_numbered_fallbacks_and_each_state_its_status()
    {
        var strings = new KeyStrings();

        // Whitespace-only names count as blank and the rest are trimmed. The position is 1-based,
        // so the blank second entry becomes fallback 2.
        var labels = DeviceCameraChoices.Labels([" Front ", "", "  "], position => strings.Format("local_devicecamera_fallback", position));

        Assert.Equal(["Front", "local_devicecamera_fallback|2", "local_devicecamera_fallback|3"], labels);
        Assert.Equal(
            ["local_devicecamera_stopped", "local_devicecamera_none", "local_devicecamera_starting", "local_devicecamera_live", "local_devicecamera_failed"],
            Enum.GetValues<DeviceCameraState>().Select(DeviceCameraChoices.StatusKey));
    }
}
