/*
 * Tests DesktopDiagnostics on disk: each diagnostic shape is one line in its category's current
 * log, with an occurrence count raised in place, even across instances that share a root. Sweep
 * renames the current log after its last write time, deletes archives past retention or under disk
 * pressure but keeps held ones, and writes an index line for each shape. Captured crashes wait as
 * pending files until the next Start replays them into the fault log. Every test works under the
 * Root given by DiagnosticsTestRoot.
 */
using System.Globalization;
using Ixtelio.Desktop.Diagnostics;
using Ixtelio.Shared.Kernel;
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
        // The rotated name is built from this backdated write time, formatted yyyyMMddHHmmss, as
        // the expected name below repeats.
        File.SetLastWriteTimeUtc(current, yesterday);
        var expired = Archive("fault", "fault-20200101000000.log", 31);
        // Both archives are given the same age of 31, and only the held one survives the sweep, so
        // a hold outranks retention.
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

        // Free(0) leaves even the archive aged 1 deleted, while the held archive stays.
        new DesktopDiagnostics(Root, Free(0)).Sweep();

        Assert.False(File.Exists(recent));
        Assert.True(File.Exists(held));
    }

    [Fact]
    public void CrashesAreDurableAtOnceAndReplayedOnNextStartEachOnItsOwnLine()
    {
        var crashed = new DesktopDiagnostics(Root);
        // The newline in this message must come out as a literal backslash-n in the log, so each
        // crash stays on its own line.
        crashed.CaptureUnhandled("app.unhandled", new TimeoutException("no answer\nin 10 s"));
        crashed.CaptureUnhandled("app.unhandled", new NullReferenceException());
        // One pending file per capture, written before any Start or sweep, is what makes a crash
        // durable at once.
        Assert.Equal(2, Directory.GetFiles(Root, "*.pending", SearchOption.AllDirectories).Length);

        using (var next = new DesktopDiagnostics(Root, Free(long.MaxValue)))
        {
            next.Start();
        }

        var crashes = File.ReadLines(Path.Combine(Root, "fault", "fault-current.log")).Where(line => line.Contains(" fault app.unhandled.")).ToList();
        Assert.Equal(2, crashes.Count);
        Assert.Contains(crashes, line => line.Contains("occurrences=00000001;") && line.Contains(@";exception=TimeoutException: no answer\nin 10 s"));
        Assert.Contains(crashes, line => line.Contains(";exception=NullReferenceException: ") && line.Contains(";detail=System.NullReferenceException"));
        Assert.Empty(Directory.GetFiles(Root, "*.pending", SearchOption.AllDirectories));
    }

    /// <summary>
    /// Seven events two seconds apart from 13:44:50 end at 50 + 6 × 2 = 62 s, which is 13:45:02.
    /// The index therefore takes firstSeen and lastSeen from each event's OccurredAtUtc, not from
    /// the time it was written.
    /// </summary>
    [Fact]
    public void TheIndexSpansAShapeFromItsFirstToItsLastOccurrence()
    {
        var diagnostics = new DesktopDiagnostics(Root, Free(long.MaxValue));
        var first = new DateTime(2026, 12, 17, 13, 44, 50, DateTimeKind.Utc);
        for (var n = 0; n < 7; n++)
            ((IDiagnosticSink)diagnostics).Record(new DiagnosticEvent
            {
                Category = DiagnosticCategory.Fault, Level = DiagnosticLevel.Error, Message = "sync.failed", OccurredAtUtc = first.AddSeconds(2 * n),
            });

        diagnostics.Sweep();

        Assert.Contains(
            "count=7;firstSeen=2026-12-17T13:44:50Z;lastSeen=2026-12-17T13:45:02Z;",
            File.ReadAllText(Path.Combine(Root, "diagnostics-index-current.log")));
    }
}
