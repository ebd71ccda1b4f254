/*
 * Loads each read page's data through SurveillanceApi as that page would, on one host shared by
 * the class: an investigation list and then its detail, each page's parts, an alarm
 * acknowledgement with a muster check-in, and the notifications overview for a member who is
 * refused the manager part.
 */
using Ixtelio.Desktop.Foundation;
using Ixtelio.Surveillance.Desktop;
using Xunit;

namespace Ixtelio.Tests.Surveillance;

/// <summary>The read pages' loads, each as the page makes its calls.</summary>
public sealed class ReadPagesTests(StandInHost host) : IClassFixture<StandInHost>
{
    private static readonly CancellationToken None = CancellationToken.None;

    [Fact]
    public async Task Investigations_load_and_one_opens_in_detail()
    {
        var api = await host.SignInAsync(StandInHost.Asha, StandInHost.AshaPassword);

        var first = (await api.InvestigationsAsync(None)).Value![0];
        // The detail's item count must match ItemCount from the list row; [0] throws on an empty
        // list.
        var detail = await api.InvestigationAsync(first.Id.ToString(), None);

        Assert.Equal(first.Id, detail.Value!.Investigation.Id);
        Assert.Equal(first.ItemCount, detail.Value.Items.Count);
    }

    [Theory]
    [InlineData("access")]
    [InlineData("analytics")]
    [InlineData("zones")]
    [InlineData("nas")]
    public async Task A_read_page_loads_its_parts(string kind)
    {
        var api = await host.SignInAsync(StandInHost.Asha, StandInHost.AshaPassword);

        // The discard arm serves "nas"; each && stops at the first failed read.
        var read = kind switch
        {
            "access" => (await api.AccessPointsAsync(None)).Succeeded && (await api.AccessEventsAsync(None)).Succeeded,
            "analytics" => await AnalyticsAsync(api) && (await api.AnalyticsRulesAsync(None)).Succeeded,
            "zones" => (await api.AlarmZonesAsync(None)).Succeeded,
            _ => (await api.NasStatusAsync(None)).Succeeded && (await api.NasRecordingsAsync(None)).Succeeded,
        };

        Assert.True(read);
    }

    /// <summary>
    /// &amp;= does not short-circuit, so every kind is read even after a failure; a list with no
    /// kinds returns true.
    /// </summary>
    private static async Task<bool> AnalyticsAsync(SurveillanceApi api)
    {
        var read = true;
        foreach (var kind in (await api.AnalyticsKindsAsync(None)).Value!.Kinds)
            read &= (await api.AnalyticsAsync(kind, None)).Succeeded;
        return read;
    }

    [Fact]
    public async Task An_alarm_is_acknowledged_and_a_person_accounted_for()
    {
        var api = await host.SignInAsync(StandInHost.Asha, StandInHost.AshaPassword);
        var alarm = (await api.AlarmEventsAsync(None)).Value!.First(item => item.State == "Open");
        var session = (await api.MusterSessionsAsync(None)).Value![0];
        // Needs an open alarm, at least one muster session and an unaccounted entry in it; First
        // and [0] throw otherwise.
        var line = (await api.MusterEntriesAsync(session.Id.ToString(), None)).Value!.First(item => item.State == "Unaccounted");

        var acknowledged = await api.AcknowledgeAlarmAsync(alarm.Id.ToString(), None);
        // Either id may be null; ?.ToString() then gives null, and the ! passes it on as is.
        var accounted = await api.AccountMusterEntryAsync(
            session.Id.ToString(), line.CardholderId?.ToString()!, line.SubjectUserId?.ToString()!, None);

        Assert.Equal("Acknowledged", acknowledged.Value!.State);
        Assert.Equal((line.Id, "Accounted"), (accounted.Value!.Id, accounted.Value.State));
    }

    [Fact]
    public async Task Notifications_load_with_a_manager_part_refused()
    {
        var api = await host.SignInAsync(StandInHost.Meera, StandInHost.MeeraPassword);

        // The three reads are passed as method groups. A null failure means the load as a whole
        // worked, even though the rules part came back Forbidden and is kept in overview.Rules.
        var (overview, failure) = await NotificationsRead.LoadAsync(
            api.NotificationPreferencesAsync, api.NotificationRulesAsync, api.NotificationDeliveriesAsync, None);

        Assert.Null(failure);
        Assert.NotEmpty(overview!.Preferences.Preferences);
        Assert.Equal(ApiFailureKind.Forbidden, overview.Rules.Failure?.Kind);
    }
}
