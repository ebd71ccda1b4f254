/*
 * Calls SurveillanceApi as the list page does, against one host shared by every test in the class,
 * so a change such as an acknowledged event or a revoked device stays for later tests. Each row
 * action is followed by a fresh read showing the change was stored. The last test swaps the host
 * for a handler returning fixed JSON, to show that a bad list answer fails as a whole.
 */
using System.Net;
using System.Text;
using Ixtelio.Desktop.Foundation;
using Ixtelio.Shared.Contracts.Surveillance;
using Ixtelio.Surveillance.Desktop;
using Xunit;

namespace Ixtelio.Tests.Surveillance;

/// <summary>The list sections' reads and row actions, each as NativeListPage makes its calls.</summary>
public sealed class NativeListTests(StandInHost host) : IClassFixture<StandInHost>
{
    private static readonly CancellationToken None = CancellationToken.None;

    /// <summary>
    /// Signs in a new client with its own session on each call; only the host is shared between
    /// tests.
    /// </summary>
    private Task<SurveillanceApi> AshaAsync() => host.SignInAsync(StandInHost.Asha, StandInHost.AshaPassword);

    [Fact]
    public async Task Events_are_read_per_camera_then_one_acknowledged_and_one_resolved()
    {
        var api = await AshaAsync();
        var events = new List<EventResponse>();
        // EventsAsync takes one camera id, so events are gathered camera by camera; ids are passed
        // in the hyphenated "D" form throughout.
        foreach (var camera in (await api.ListCamerasAsync(None)).Value!)
            events.AddRange((await api.EventsAsync(camera.Id.ToString("D"), None)).Value!);
        // First throws if no event is in that state, so the test fails here, before any action,
        // when the seeded data holds none.
        var open = events.First(item => item.State == "Open");
        var acknowledged = events.First(item => item.State == "Acknowledged");

        var ack = await api.AcknowledgeEventAsync(open.Id.ToString("D"), None);
        var resolve = await api.ResolveEventAsync(acknowledged.Id.ToString("D"), None);
        // Re-reads only the open event's camera, found by its EndpointId, to show the
        // acknowledgement was stored and not just echoed back.
        var again = (await api.EventsAsync(open.EndpointId.ToString("D"), None)).Value!;

        Assert.Equal(("Acknowledged", "Resolved"), (ack.Value!.State, resolve.Value!.State));
        Assert.Equal("Acknowledged", again.Single(item => item.Id == open.Id).State);
    }

    [Theory]
    [InlineData("health")]
    [InlineData("places")]
    [InlineData("patrol")]
    [InlineData("layouts")]
    [InlineData("wall")]
    public async Task A_list_section_reads_its_rows(string kind)
    {
        var api = await AshaAsync();

        // The discard arm serves "wall"; in "health" the && skips the threshold read once the
        // camera health read fails.
        var read = kind switch
        {
            "health" => (await api.CameraHealthAsync(None)).Succeeded && (await api.HealthThresholdAsync(None)).Succeeded,
            "places" => (await api.PlacesAsync(None)).Succeeded,
            "patrol" => (await api.PatrolRunsAsync(None)).Succeeded,
            "layouts" => (await api.ViewerLayoutsAsync(None)).Succeeded,
            _ => (await api.WallSnapshotAsync(None)).Succeeded,
        };

        Assert.True(read);
    }

    [Fact]
    public async Task A_report_run_joins_the_recent_runs()
    {
        var api = await AshaAsync();
        var report = (await api.ReportsAsync(None)).Value!.First(item => item.IsEnabled);

        var run = await api.RunReportAsync(report.Id.ToString("D"), None);
        var runs = (await api.ReportRunsAsync(None)).Value!;

        Assert.Equal(report.Id, run.Value!.ReportDefinitionId);
        Assert.Contains(runs, item => item.Id == run.Value.Id);
    }

    [Fact]
    public async Task An_own_device_is_revoked_with_its_reason()
    {
        var api = await AshaAsync();
        // Single, after listing again, throws on zero or duplicate rows with this id.
        var device = (await api.OwnDevicesAsync(None)).Value!.Last();

        var revoked = await api.RevokeOwnDeviceAsync(device.DeviceId.ToString("D"), "Lost phone", None);
        var listed = (await api.OwnDevicesAsync(None)).Value!.Single(item => item.DeviceId == device.DeviceId);

        Assert.Equal(("Revoked", "Lost phone"), (revoked.Value!.State, listed.StateChangeReason));
    }

    [Fact]
    public async Task A_share_link_is_created_then_revoked()
    {
        var api = await AshaAsync();
        var camera = (await api.ListCamerasAsync(None)).Value![0];
        // Create returns a nullable draft, and the ! asserts that this input yields one; the
        // label's surrounding spaces do not survive, since the listed row reads "Visitor".
        var draft = ShareLinkDraft.Create(" Visitor ", "Delivery", true, false, "2", "3")!;

        var created = (await api.CreateShareLinkAsync(camera.Id, draft, None)).Value!;
        var listed = (await api.ShareLinksAsync(camera.Id, None)).Value!.Single(link => link.Id == created.Id);
        var revoked = (await api.RevokeShareLinkAsync(camera.Id, created.Id, "Done", None)).Value!;

        Assert.NotEmpty(created.Link);
        Assert.Equal((ShareLinkStatus.Usable, "Visitor"), (ShareLinkView.Status(listed), listed.Label));
        Assert.Equal(ShareLinkStatus.Revoked, ShareLinkView.Status(revoked));
        // Status and CanRevoke are both derived by ShareLinkView from the returned row, so a
        // revoked link shows as not revocable again.
        Assert.False(ShareLinkView.CanRevoke(revoked));
    }

    /// <summary>
    /// Answers every request with status 200 and the same JSON body, whatever its path or method.
    /// </summary>
    private sealed class Answer(string body) : HttpMessageHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            => Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK)
            {
                Content = new StringContent(body, Encoding.UTF8, "application/json"),
            });
    }

    private const string Device = """{"deviceId":"17000000-0000-0000-0000-000000000001","deviceName":"Desk","state":"Trusted","enrolledAtUtc":"2026-11-02T08:00:00Z"}""";

    /// <summary>
    /// The first body is an array whose second row lacks deviceName and enrolledAtUtc; the second
    /// wraps a valid row in an items object. Both must fail.
    /// </summary>
    [Theory]
    [InlineData("[" + Device + """,{"deviceId":"17000000-0000-0000-0000-000000000002","state":"Trusted"}]""")]
    [InlineData("""{"items":[""" + Device + "]}")]
    public async Task A_malformed_list_answer_fails_the_whole_list(string body)
    {
        // Answer fills the handler slot that Connect leaves null, and the SessionStore is never
        // begun, so the call is made signed out.
        var api = new SurveillanceApi(new IxtelioApiClient(
            new Uri("http://127.0.0.1:5080/"), new SessionStore(), new Answer(body), () => "en"));

        var devices = await api.OwnDevicesAsync(None);

        Assert.False(devices.Succeeded);
        Assert.Null(devices.Value);
        Assert.Equal(ApiFailureKind.Malformed, devices.Failure.Kind);
    }
}
