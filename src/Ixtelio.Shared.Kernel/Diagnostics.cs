namespace Ixtelio.Shared.Kernel;

/// <summary>
/// The operational categories. A category names which file a diagnostic belongs in and which
/// retention window governs that file; it does not decide whether a diagnostic is emitted, so a
/// category is never a way of turning evidence off.
/// </summary>
public enum DiagnosticCategory
{
    Fault,
    Security,
    Audit,
    Operational,
    Performance,
    Debug,
    Notification,
    Realtime,
}

/// <summary>How urgent a diagnostic is within its own category. Independent of the category.</summary>
public enum DiagnosticLevel
{
    Error,
    Warning,
    Information,
    Debug,
}

/// <summary>
/// The reasons a retention sweep reports for each file it examined. These are part of the
/// diagnostic vocabulary rather than log text, so the same constants serve every place that
/// needs to name one.
/// </summary>
public static class DiagnosticSweepReason
{
    /// <summary>The file fell outside its configured retention window and was removed.</summary>
    public const string PastRetention = "past-retention";

    /// <summary>
    /// The file sits inside the Legal Hold window. A held diagnostic is never removed early
    /// under the ordinary category schedule.
    /// </summary>
    public const string UnderHold = "under-hold";

    /// <summary>
    /// The file could not be removed, for example because another process held it. It is
    /// reported rather than retried silently so the condition stays visible.
    /// </summary>
    public const string DeleteFailed = "delete-failed";

    /// <summary>
    /// No retention has been configured for the file's category, so the sweep neither deletes
    /// nor guesses a window.
    /// </summary>
    public const string NoConfiguredRetention = "no-configured-retention";

    /// <summary>
    /// A retention value exists for the category but the sweep has no way to enumerate the
    /// files it would judge. The value is kept visible instead of being reported as examined.
    /// </summary>
    public const string CategoryNotWalkable = "category-not-walkable";

    /// <summary>
    /// The volume is under disk pressure, so the ordinary maximum has become the lower reclaim
    /// floor for a non-held file. The Legal Hold window is not a disk-pressure release.
    /// </summary>
    public const string UnderDiskPressure = "under-disk-pressure";
}
