/*
 * Turns the host's capability menu into the shell's destinations. The host decides what the
 * signed-in caller may see; the client only keeps the sections it has a page for, in the order
 * the menu gives them, and names each in the language on screen.
 */
using Ixtelio.Desktop.Foundation;
using Ixtelio.Desktop.Kit;
using Ixtelio.Shared.Contracts.Surveillance;

namespace Ixtelio.Surveillance.Desktop;

/// <summary>The menu as the shell offers it.</summary>
/// <param name="Offered">The destinations the shell shows, in menu order.</param>
public sealed record SurveillanceMenuReading(IReadOnlyList<IxtelioDestination> Offered);

public static class SurveillanceDestinations
{
    /// <summary>The section ids the shell has a page for.</summary>
    private static readonly HashSet<string> Known = new(StringComparer.Ordinal)
    {
        "cameras", "live", "playback", "devicecamera", "kyc", "people", "investigations",
        "access", "alarms", "analytics", "zones", "nas", "notifications", "events", "health",
        "places", "layouts", "patrol", "wall", "reports", "devices", "applock", "sharing",
    };

    /// <summary>
    /// An entry's section is the <c>section</c> leaf of its route path; group landings (no leaf)
    /// and sections the shell does not know are left out. Hindi shows the entry's Hindi label,
    /// any other language its English one.
    /// </summary>
    public static SurveillanceMenuReading Build(
        IIxtelioStrings strings, IReadOnlyList<CapabilityMenuEntry> menu)
    {
        var hindi = strings.Language == "hi";
        var offered = new List<IxtelioDestination>();
        foreach (var entry in menu)
        {
            if (IxtelioMenuSection.Read(entry.RoutePath) is { } id && Known.Contains(id))
            {
                offered.Add(new IxtelioDestination(id, hindi ? entry.LabelHi : entry.LabelEn, entry.IconKey));
            }
        }
        return new SurveillanceMenuReading(offered);
    }
}
