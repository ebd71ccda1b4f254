/*
 * Checks that SurveillanceDestinations.Build turns capability menu entries into the shell's
 * destinations. It keeps known sections only, in menu order, labelled in the chosen language, both
 * for a hand-made menu and for the host's own.
 */
using Ixtelio.Shared.Contracts.Surveillance;
using Ixtelio.Surveillance.Desktop;
using Xunit;

namespace Ixtelio.Tests.Surveillance;

public sealed class SurveillanceDestinationsTests(StandInHost host) : IClassFixture<StandInHost>
{
    /// <summary>
    /// Builds an entry whose id is "surveillance." plus the English name, with both labels, the
    /// lowercased English name and the route.
    /// </summary>
    private static CapabilityMenuEntry Entry(string route, string english, string hindi)
        => new("surveillance." + english, english, hindi, english.ToLowerInvariant(), route, 0);

    [Fact]
    public void Only_known_sections_are_offered_in_menu_order_and_in_the_current_language()
    {
        // Billing is an unknown section and the bare route names no section, so only live and
        // cameras are kept, in that order.
        CapabilityMenuEntry[] menu =
        [
            Entry("/surveillance?section=live", "Live", "लाइव"),
            Entry("/surveillance?section=billing", "Billing", "बिलिंग"),
            Entry("/surveillance", "Home", "होम"),
            Entry("/surveillance?section=cameras", "Cameras", "कैमरे"),
        ];

        var english = SurveillanceDestinations.Build(new KeyStrings("en"), menu).Offered;
        var hindi = SurveillanceDestinations.Build(new KeyStrings("hi"), menu).Offered;

        Assert.Equal(["live", "cameras"], english.Select(destination => destination.Id));
        Assert.Equal(["Live", "Cameras"], english.Select(destination => destination.Label));
        Assert.Equal(["live", "cameras"], english.Select(destination => destination.Icon));
        Assert.Equal(["लाइव", "कैमरे"], hindi.Select(destination => destination.Label));
    }

    [Fact]
    public async Task The_hosts_menu_becomes_the_shells_destinations()
    {
        var api = await host.SignInAsync(StandInHost.Asha, StandInHost.AshaPassword);

        var menu = await api.MenuAsync(CancellationToken.None);

        // The host's first offered destination is cameras, labelled in English by a KeyStrings
        // made without a language.
        Assert.Equal(("cameras", "Cameras"), SurveillanceDestinations.Build(new KeyStrings(), menu.Value!).Offered.Select(d => (d.Id, d.Label)).First());
    }
}
