using System.Globalization;
using Ixtelio.Surveillance.Desktop;
using Xunit;

namespace Ixtelio.Tests.Surveillance;

/// <summary>Runs alone: one of its tests moves the process's time zone.</summary>
[CollectionDefinition(nameof(CameraDirectoryTests), DisableParallelization = true)]
[Collection(nameof(CameraDirectoryTests))]
public sealed class CameraDirectoryTests(StandInHost host) : IClassFixture<StandInHost>
{
    [Fact]
    public async Task A_cameras_last_seen_time_reads_in_the_local_zone()
    {
        var api = await host.SignInAsync(StandInHost.Asha, StandInHost.AshaPassword);
        var zone = Environment.GetEnvironmentVariable("TZ");
        // On Linux a zone away from UTC makes a second conversion show; Windows keeps the machine's zone.
        Environment.SetEnvironmentVariable("TZ", "Asia/Kolkata");
        // Clears cached zone data so that local time picks up the new TZ. The finally block
        // restores the earlier value, and a null earlier value removes the variable.
        TimeZoneInfo.ClearCachedData();
        try
        {
            var rows = CameraRowProjection.Build((await api.ListCamerasAsync(CancellationToken.None)).Value!, new KeyStrings());

            var quay = rows.Single(row => row.Name == "Quay north");
            // The expected text goes through the same local conversion, so the assertion holds in
            // whatever zone the process ends up using.
            var seen = new DateTimeOffset(2026, 12, 16, 23, 12, 0, TimeSpan.Zero).LocalDateTime;
            // KeyStrings renders Format as key|argument; the argument is the short general date in
            // the current culture.
            Assert.Equal("local_cameras_lastseen|" + seen.ToString("g", CultureInfo.CurrentCulture), quay.LastSeenText);
        }
        finally
        {
            Environment.SetEnvironmentVariable("TZ", zone);
            TimeZoneInfo.ClearCachedData();
        }
    }

    [Fact]
    public async Task Listing_reads_every_page_of_the_directory()
    {
        var api = await host.SignInAsync(StandInHost.Asha, StandInHost.AshaPassword);
        var kind = (await api.ListKindsAsync(CancellationToken.None)).Value![0];
        // The seed has 4 cameras; 200 more make the directory two pages of 200.
        for (var n = 0; n < 200; n++)
            Assert.True((await api.CreateCameraAsync($"Paged {n:D3}", kind, null, CancellationToken.None)).Succeeded);

        var listed = await api.ListCamerasAsync(CancellationToken.None);

        Assert.True(listed.Succeeded);
        // Counting distinct ids catches a page that was read twice. Four seeded cameras plus 200
        // created give 204.
        Assert.Equal(204, listed.Value!.Select(camera => camera.Id).Distinct().Count());
    }

    [Fact]
    public async Task A_registered_camera_is_retired_and_comes_back_in_place()
    {
        var api = await host.SignInAsync(StandInHost.Asha, StandInHost.AshaPassword);
        var kinds = (await api.ListKindsAsync(CancellationToken.None)).Value!;

        var created = (await api.CreateCameraAsync("Dock east", kinds[1], "Quay", CancellationToken.None)).Value!;
        var retired = await api.RetireCameraAsync(created.Id, CancellationToken.None);

        Assert.Equal(("Dock east", kinds[1], "Quay"), (created.Name, created.Kind, created.Location));
        // Retiring returns the same record with only its connection state changed, and a fresh
        // listing shows the same state.
        Assert.Equal(created with { ConnectionState = "Retired" }, retired.Value);
        var listed = (await api.ListCamerasAsync(CancellationToken.None)).Value!;
        Assert.Equal("Retired", listed.Single(camera => camera.Id == created.Id).ConnectionState);
    }
}
