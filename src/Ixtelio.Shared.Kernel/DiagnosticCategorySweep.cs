namespace Ixtelio.Shared.Kernel;

/// <summary>What one retention sweep decided for one category.</summary>
public sealed record DiagnosticCategorySweep
{
    public required DiagnosticCategory Category { get; init; }

    /// <summary>The closed files judged; the current file is never counted.</summary>
    public required int Examined { get; init; }

    public required IReadOnlyList<DiagnosticFileAction> Deletions { get; init; }

    public required IReadOnlyList<DiagnosticFileAction> Deferrals { get; init; }

    public required IReadOnlyList<DiagnosticFileAction> Failures { get; init; }

    /// <summary>Why the category was not examined (<see cref="DiagnosticSweepReason"/>); null when it was.</summary>
    public string? SkippedReason { get; init; }
}

/// <summary>One file a sweep acted on, named relative to the diagnostics root.</summary>
public sealed record DiagnosticFileAction
{
    public required DiagnosticCategory Category { get; init; }

    public required string File { get; init; }

    public required int AgeDays { get; init; }

    /// <summary>One of <see cref="DiagnosticSweepReason"/>.</summary>
    public required string Reason { get; init; }
}
