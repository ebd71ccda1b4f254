namespace Ixtelio.Shared.Kernel;

/// <summary>
/// How long a category's closed files are kept.
/// </summary>
/// <remarks>
/// A file is kept for <see cref="RetentionDays"/>; a held file, where holds are allowed, is kept
/// until <see cref="MaximumRetentionDays"/> and deleted past it even while held. A category that
/// is not in <see cref="Declared"/> has not declared its retention and is not swept.
/// </remarks>
public sealed record DiagnosticRetention(int RetentionDays, int MaximumRetentionDays, bool HoldAllowed)
{
    /// <summary>The retention each category the desktop writes declares.</summary>
    public static IReadOnlyDictionary<DiagnosticCategory, DiagnosticRetention> Declared { get; } =
        new Dictionary<DiagnosticCategory, DiagnosticRetention>
        {
            [DiagnosticCategory.Fault] = new(30, 90, true),
            [DiagnosticCategory.Security] = new(90, 365, true),
            [DiagnosticCategory.Audit] = new(365, 730, true),
            [DiagnosticCategory.Operational] = new(14, 30, false),
            [DiagnosticCategory.Performance] = new(7, 14, false),
            [DiagnosticCategory.Debug] = new(3, 7, false),
        };

    /// <summary>The floor a category falls back to when its retention cannot be resolved.</summary>
    public static DiagnosticRetention SafeDefault { get; } = new(30, 90, true);
}
