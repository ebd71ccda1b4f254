namespace Ixtelio.Shared.Kernel;

/// <summary>
/// The outcome of one retention sweep, per category and in aggregate.
/// </summary>
/// <remarks>
/// The report is the operator-visible and machine-readable truth of what the platform decided to
/// keep or remove; a plan leaves every file in place.
/// </remarks>
public sealed record DiagnosticSweepReport
{
    /// <summary>
    /// The clock the sweep decided by.
    /// </summary>
    public required DateTime AtUtc { get; init; }

    /// <summary>
    /// True once the sweep has run for real; false when only a plan was produced, whose zeros are
    /// computed ones, not observed ones.
    /// </summary>
    public required bool Applied { get; init; }

    public required IReadOnlyList<DiagnosticCategorySweep> Categories { get; init; }

    /// <summary>
    /// Files the disk-pressure pass deletes are excluded here: the report counts only what the
    /// bounded sweep decided on its own.
    /// </summary>
    public int Examined => Categories.Sum(category => category.Examined);

    public int Deleted => Categories.Sum(category => category.Deletions.Count);

    public int Deferred => Categories.Sum(category => category.Deferrals.Count);

    /// <summary>
    /// Categories the sweep did not examine: no configured retention, or a category directory it
    /// could not walk.
    /// </summary>
    public int Skipped => Categories.Count(category => category.SkippedReason is not null);

    /// <summary>
    /// Deletions that could not be completed. Counted rather than fatal, because a missed file is
    /// the next sweep's problem, not this one's.
    /// </summary>
    public int Failed => Categories.Sum(category => category.Failures.Count);

    /// <summary>
    /// Deletions made by the disk-pressure pass, reported separately from the retention deletions
    /// so an operator reading the report sees them for what they are.
    /// </summary>
    public required IReadOnlyList<DiagnosticFileAction> PressureDeletions { get; init; }
}

/// <summary>
/// Applies each category's declared retention policy to the diagnostics directory.
/// </summary>
/// <remarks>
/// Every closed file under a declaration is examined and is either deleted, kept, or deferred.
/// The sweep never reads a file's meaning beyond its last write time: the declaration is the
/// entire ground for a decision.
/// </remarks>
internal sealed class DiagnosticRetentionSweep
{
    private readonly string _root;
    private readonly IRetentionRegistry _retention;
    private readonly DiagnosticDiskPressure _diskPressure;

    public DiagnosticRetentionSweep(string root, IRetentionRegistry retention, DiagnosticDiskPressure diskPressure)
    {
        _root = root;
        _retention = retention;
        _diskPressure = diskPressure;
    }

    /// <summary>
    /// Decides, by the clock the caller supplies, without deleting anything.
    /// </summary>
    public DiagnosticSweepReport Plan(DateTime utcNow)
    {
        var categories = new List<DiagnosticCategorySweep>();
        foreach (var category in Enum.GetValues<DiagnosticCategory>())
        {
            categories.Add(Examine(category, utcNow));
        }

        return new DiagnosticSweepReport
        {
            AtUtc = utcNow,
            Applied = false,
            Categories = categories,
            PressureDeletions = Array.Empty<DiagnosticFileAction>(),
        };
    }

    /// <summary>
    /// Applies the policy: past-retention files are deleted, a deletion that fails is reported as a
    /// failure rather than thrown, and the disk-pressure pass's deletions are reported separately.
    /// </summary>
    public DiagnosticSweepReport Apply(DateTime utcNow)
    {
        // Apply deletes exactly what the plan listed, so its decisions use the same clock as a
        // Plan call would.
        var plan = Plan(utcNow);
        var executed = new List<DiagnosticCategorySweep>();
        foreach (var category in plan.Categories)
        {
            var deleted = new List<DiagnosticFileAction>();
            // Failures already in the plan are carried over, and deletion failures are added after
            // them.
            var failures = new List<DiagnosticFileAction>(category.Failures);
            foreach (var action in category.Deletions)
            {
                var path = Path.Combine(_root, action.File);
                // The path is rebuilt from the root-relative name in the action, and the delete is
                // limited to paths inside the root.
                if (DiagnosticFiles.TryDeleteInside(_root, path))
                {
                    deleted.Add(action);
                    continue;
                }

                failures.Add(action with { Reason = DiagnosticSweepReason.DeleteFailed });
            }

            executed.Add(category with { Deletions = deleted, Failures = failures });
        }

        // The disk-pressure pass runs only when the sweep is applied; a plan always reports no
        // pressure deletions.
        return plan with { Applied = true, Categories = executed, PressureDeletions = _diskPressure.Release() };
    }

    private DiagnosticCategorySweep Examine(DiagnosticCategory category, DateTime utcNow)
    {
        // The configuration check comes first, so an undeclared category is skipped even when it
        // has no directory.
        if (!_retention.IsConfigured(category))
        {
            return Skipped(category, DiagnosticSweepReason.NoConfiguredRetention);
        }

        var directory = DiagnosticFiles.DirectoryFor(_root, category);
        // A missing directory is an empty result, not a skip, so it is not counted in Skipped.
        if (!Directory.Exists(directory))
        {
            return Empty(category);
        }

        if (!DiagnosticFiles.IsCategoryDirectoryWalkable(_root, category))
        {
            return Skipped(category, DiagnosticSweepReason.CategoryNotWalkable);
        }

        // Retention is resolved only for categories that reach this point.
        var policy = _retention.For(category);
        var deletions = new List<DiagnosticFileAction>();
        var deferrals = new List<DiagnosticFileAction>();
        var examined = 0;
        // Closed category files, oldest-first by name; the current file is open for writing.
        foreach (var file in Directory.EnumerateFiles(directory, "*.log").OrderBy(name => name, StringComparer.Ordinal))
        {
            if (DiagnosticFiles.IsCurrentFile(_root, category, file))
            {
                continue;
            }

            examined++;
            // Age comes from the last write time alone; file contents are never read.
            var age = utcNow - File.GetLastWriteTimeUtc(file);
            // A file exactly RetentionDays old is kept; only a strictly older file is considered
            // further.
            if (age <= TimeSpan.FromDays(policy.RetentionDays))
            {
                continue;
            }

            // A hold only defers a deletion until MaximumRetentionDays; past that, the file is
            // deleted even while held.
            if (policy.HoldAllowed && DiagnosticFiles.IsUnderHold(file) && age <= TimeSpan.FromDays(policy.MaximumRetentionDays))
            {
                deferrals.Add(Action(category, file, age, DiagnosticSweepReason.UnderHold));
                continue;
            }

            deletions.Add(Action(category, file, age, DiagnosticSweepReason.PastRetention));
        }

        return new DiagnosticCategorySweep
        {
            Category = category,
            Examined = examined,
            Deletions = deletions,
            Deferrals = deferrals,
            Failures = Array.Empty<DiagnosticFileAction>(),
        };
    }

    private static DiagnosticCategorySweep Skipped(DiagnosticCategory category, string reason)
        => new()
        {
            Category = category,
            Examined = 0,
            Deletions = Array.Empty<DiagnosticFileAction>(),
            Deferrals = Array.Empty<DiagnosticFileAction>(),
            Failures = Array.Empty<DiagnosticFileAction>(),
            SkippedReason = reason,
        };

    private static DiagnosticCategorySweep Empty(DiagnosticCategory category)
        => new()
        {
            Category = category,
            Examined = 0,
            Deletions = Array.Empty<DiagnosticFileAction>(),
            Deferrals = Array.Empty<DiagnosticFileAction>(),
            Failures = Array.Empty<DiagnosticFileAction>(),
        };

    /// <summary>
    /// Separators are normalised to '/' so the report reads the same on every platform; AgeDays
    /// truncates, so 3.9 days reports as 3.
    /// </summary>
    private DiagnosticFileAction Action(DiagnosticCategory category, string file, TimeSpan age, string reason)
        => new()
        {
            Category = category,
            File = Path.GetRelativePath(_root, file).Replace('\\', '/'),
            AgeDays = (int)age.TotalDays,
            Reason = reason,
        };
}
