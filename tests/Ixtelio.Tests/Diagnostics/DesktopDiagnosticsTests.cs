using System.Globalization;
using Ixtelio.Desktop.Diagnostics;
using Xunit;

namespace Ixtelio.Tests.Diagnostics;

public class DesktopDiagnosticsTests : DiagnosticsTestRoot
{
    [Fact]
    public void RepeatOfAShapeRaisesItsLineCountInPlaceAcrossRuns()
    {
        var first = new DesktopDiagnostics(Root);
        first.Security("session.ended", ("reason", "signed_out"));
        first.Security("session.ended", ("reason", "token_refused"));
        new DesktopDiagnostics(Root).Security("session.ended");

        var line = Assert.Single(File.ReadAllLines(Path.Combine(Root, "security", "security-current.log")));
        Assert.Contains(" security session.ended ", line);
        Assert.Contains("occurrences=00000003", line);
    }

    [Fact]
    public void SweepRotatesDeletesPastRetentionKeepsHoldsAndIndexes()
    {
        var diagnostics = new DesktopDiagnostics(Root, Free(long.MaxValue));
        diagnostics.Fault("sync.failed");
        var current = Path.Combine(Root, "fault", "fault-current.log");
        var yesterday = DateTime.UtcNow.AddDays(-1);
        File.SetLastWriteTimeUtc(current, yesterday);
        var expired = Archive("fault", "fault-20200101000000.log", 31);
        var held = Archive("fault", "fault-20200102000000.log", 31, held: true);

        diagnostics.Sweep();

        var rotated = "fault-" + yesterday.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) + ".log";
        Assert.Equal(
            [Path.GetFileName(held), rotated],
            Directory.GetFiles(Path.Combine(Root, "fault"), "*.log").Select(Path.GetFileName).Order());
        Assert.Contains(
            File.ReadLines(Path.Combine(Root, "diagnostics-index-current.log")),
            line => line.Contains(" fault sync.failed fingerprint=") && line.Contains("count=1;") && line.Contains("source=fault/" + rotated));
    }

    [Fact]
    public void DiskPressureReleasesClosedFilesButNotHeldOnes()
    {
        var recent = Archive("debug", "debug-20200101000000.log", 1);
        var held = Archive("fault", "fault-20200101000000.log", 1, held: true);

        new DesktopDiagnostics(Root, Free(0)).Sweep();

        Assert.False(File.Exists(recent));
        Assert.True(File.Exists(held));
    }

    [Fact]
    public void CrashIsDurableAtOnceAndReplayedOnNextStart()
    {
        new DesktopDiagnostics(Root).CaptureUnhandled("app.unhandled", new InvalidOperationException("boom"));
        Assert.Single(Directory.GetFiles(Root, "*.pending", SearchOption.AllDirectories));

        using (var next = new DesktopDiagnostics(Root, Free(long.MaxValue)))
        {
            next.Start();
        }

        Assert.Contains(
            File.ReadLines(Path.Combine(Root, "fault", "fault-current.log")),
            line => line.Contains(" fault app.unhandled ") && line.Contains("exception=InvalidOperationException: boom"));
        Assert.Empty(Directory.GetFiles(Root, "*.pending", SearchOption.AllDirectories));
    }
}
