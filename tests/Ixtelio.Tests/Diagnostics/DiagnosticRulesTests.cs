/*
 * Checks the desktop diagnostics rules against real files under a temporary root. Retention sweeps
 * plan each category from file age and hold markers, and rotation names archives by last-write
 * time. Index lines parse into keys, repeated messages carry occurrence counts, and rendered lines
 * mask sensitive values. Files come from the base class's Archive helper, which backdates
 * last-write time against the fixed Now, so sweep results do not depend on the wall clock.
 */
using Ixtelio.Desktop.Diagnostics;
using Ixtelio.Shared.Kernel;
using Xunit;

namespace Ixtelio.Tests.Diagnostics;

public class DiagnosticRulesTests : DiagnosticsTestRoot
{
    /// <summary>
    /// Fixed clock for both archive ages and the planned sweep. With it, a file rotated with zero
    /// age gets the stamp 20260601120000 seen in the rotation test.
    /// </summary>
    private static readonly DateTime Now = new(2026, 6, 1, 12, 0, 0, DateTimeKind.Utc);

    /// <summary>
    /// The Debug rows put the boundary between 3 and 3.01 days. A held Fault at 60 days is reported
    /// under-hold, but a held Fault at 91 days and a held Operational file at 20 days are reported
    /// past-retention.
    /// </summary>
    [Theory]
    [InlineData(DiagnosticCategory.Debug, 3, false, "")]
    [InlineData(DiagnosticCategory.Debug, 3.01, false, "past-retention")]
    [InlineData(DiagnosticCategory.Fault, 60, true, "under-hold")]
    [InlineData(DiagnosticCategory.Fault, 91, true, "past-retention")]
    [InlineData(DiagnosticCategory.Operational, 20, true, "past-retention")]
    public void RetentionDaysAndHoldsDecideEachClosedFile(DiagnosticCategory category, double ageDays, bool held, string reason)
    {
        // The folder and file prefix are the lowercased enum name, so Fault gives
        // fault/fault-20200101000000.log. The 3-day Debug row passing shows that the 2020 stamp in
        // the name is not what decides.
        var name = category.ToString().ToLowerInvariant();
        Archive(name, name + "-20200101000000.log", ageDays, held, Now);

        var swept = Sweep().Categories.Single(c => c.Category == category);

        Assert.Equal(1, swept.Examined);
        // SingleOrDefault expects at most one entry across deletions and deferrals. The empty
        // string stands for neither, which is how the exactly-three-day row passes.
        Assert.Equal(reason, swept.Deletions.Concat(swept.Deferrals).SingleOrDefault()?.Reason ?? "");
    }

    [Fact]
    public void UndeclaredCategoryIsSkippedNotDefaulted()
    {
        // The file is 400 days old, but Realtime has no declared retention, so the report names a
        // skip reason instead of applying some default period.
        Archive("realtime", "realtime-20200101000000.log", 400, now: Now);

        Assert.Equal("no-configured-retention", Sweep().Categories.Single(c => c.Category == DiagnosticCategory.Realtime).SkippedReason);
    }

    [Fact]
    public void RotationNamesArchiveByLastWriteWithSuffixOnCollisionAndMovesHold()
    {
        var rotation = new DiagnosticRotation(Root);
        var current = DiagnosticFiles.CurrentFileFor(Root, DiagnosticCategory.Fault);
        // Each call writes a fresh current file with the same backdated time, so the second
        // rotation collides on the name and gets the _0002 suffix. When the file is held, the
        // .hold marker moves to the archive and leaves the current path.
        string Rotate(bool held)
        {
            Archive("fault", "fault-current.log", 0, held, Now);
            return Path.GetFileName(rotation.Rotate(current, DiagnosticCategory.Fault, 10))!;
        }

        Assert.Equal("fault-20260601120000.log", Rotate(held: false));
        Assert.Equal("fault-20260601120000_0002.log", Rotate(held: true));
        Assert.True(File.Exists(Path.Combine(Root, "fault", "fault-20260601120000_0002.log.hold")));
        Assert.False(File.Exists(current + ".hold"));
    }

    [Fact]
    public void IndexKeysAnOldLineByCategoryAndMessageThenByItsFingerprint()
    {
        // The fields value packs count, first and last seen, source and offset as
        // semicolon-separated pairs. Only count is checked here.
        var entry = DiagnosticIndexEntry.Parse(
            "2024-01-01 10:00:00.000Z error fault sync.failed correlationId=abc fields=count=2;firstSeen=2024-01-01T10:00:00Z;lastSeen=2024-01-01T11:00:00Z;source=fault/fault-current.log;offset=0");

        Assert.Equal("fault:sync.failed", entry.Key);
        Assert.Equal(2, entry.Count);
        // The parsed entry's effective key equals the fingerprint of category, level and message.
        // So the older category:message key and the shape fingerprint lead to the same entry.
        Assert.Equal(
            DiagnosticFingerprint.OfShape(DiagnosticCategory.Fault, DiagnosticLevel.Error, "sync.failed"),
            DiagnosticIndexEntry.EffectiveKey(entry));
    }

    [Fact]
    public void CountStartsAgainWhenItsLineIsGoneAndLevelSeparatesShapes()
    {
        var diagnostics = new DesktopDiagnostics(Root);
        var file = Path.Combine(Root, "operational", "operational-current.log");
        diagnostics.Operational("xaml.warning");
        // Rewriting the file wipes the first line's record, so the next Operational call counts
        // from one again. FrameworkWarning with the same message is a different shape through its
        // level and also starts at one. That leaves three lines: the written text plus two new
        // ones.
        File.WriteAllText(file, "replaced by the sweep\n");
        diagnostics.Operational("xaml.warning");
        diagnostics.FrameworkWarning("xaml.warning");

        var lines = File.ReadAllLines(file);
        Assert.Equal(3, lines.Length);
        Assert.All(lines[1..], line => Assert.Contains("occurrences=00000001", line));
    }

    [Fact]
    public void RenderRedactsSensitiveFieldsAndTokens()
    {
        // A field named password and a bearer token inside another field's text are both masked,
        // each with its own marker.
        new DesktopDiagnostics(Root).Security("sign-in", ("password", "hunter2"), ("detail", "Bearer eyJhbGc.eyJzdWI.c2ln"));

        var line = File.ReadAllText(DiagnosticFiles.CurrentFileFor(Root, DiagnosticCategory.Security));
        Assert.Contains("password=" + DiagnosticVocabulary.RedactedMarker, line);
        Assert.Contains("detail=Bearer " + DiagnosticVocabulary.RedactedTokenMarker, line);
        Assert.DoesNotContain("hunter2", line);
    }

    /// <summary>
    /// Builds a fresh sweep over Root with the declared retention registry on each call, and
    /// returns the report planned for the fixed Now.
    /// </summary>
    private DiagnosticSweepReport Sweep()
        => new DiagnosticRetentionSweep(Root, new DeclaredRetentionRegistry(), new DiagnosticDiskPressure(Root, new DeclaredRetentionRegistry(), null, 0))
            .Plan(Now);
}
