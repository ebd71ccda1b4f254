namespace Ixtelio.Shared.Kernel;

/// <summary>
/// Reclaims space when the diagnostics volume runs short.
/// </summary>
/// <remarks>
/// While free space is under the minimum, closed files are deleted oldest first, whatever their
/// age; a held file is never released this way, and the current files are never touched.
/// </remarks>
internal sealed class DiagnosticDiskPressure
{
    private readonly string _root;
    private readonly IRetentionRegistry _retention;
    private readonly IVolumeFreeSpace? _freeSpace;
    private readonly long _minimumFreeBytes;

    public DiagnosticDiskPressure(string root, IRetentionRegistry retention, IVolumeFreeSpace? freeSpace, long minimumFreeBytes)
    {
        _root = root;
        _retention = retention;
        _freeSpace = freeSpace;
        _minimumFreeBytes = minimumFreeBytes;
    }

    /// <summary>The files deleted to bring free space back over the minimum; empty when there was no pressure.</summary>
    public IReadOnlyList<DiagnosticFileAction> Release()
    {
        var released = new List<DiagnosticFileAction>();
        if (!UnderPressure())
        {
            return released;
        }

        var now = IxtelioDateTime.UtcNow();
        var candidates = Enum.GetValues<DiagnosticCategory>()
            .Where(category => DiagnosticFiles.IsCategoryDirectoryWalkable(_root, category))
            .SelectMany(category => Directory.EnumerateFiles(DiagnosticFiles.DirectoryFor(_root, category), "*.log")
                .Where(file => !DiagnosticFiles.IsCurrentFile(_root, category, file)
                    && !(_retention.For(category).HoldAllowed && DiagnosticFiles.IsUnderHold(file)))
                .Select(file => (Category: category, File: file, Written: File.GetLastWriteTimeUtc(file))))
            .OrderBy(candidate => candidate.Written)
            .ToArray();
        foreach (var candidate in candidates)
        {
            if (!UnderPressure())
            {
                break;
            }

            if (DiagnosticFiles.TryDeleteInside(_root, candidate.File))
            {
                released.Add(new DiagnosticFileAction
                {
                    Category = candidate.Category,
                    File = Path.GetRelativePath(_root, candidate.File).Replace('\\', '/'),
                    AgeDays = (int)(now - candidate.Written).TotalDays,
                    Reason = DiagnosticSweepReason.UnderDiskPressure,
                });
            }
        }

        return released;
    }

    private bool UnderPressure()
        => (_freeSpace?.AvailableBytes(_root) ?? new DriveInfo(Path.GetFullPath(_root)).AvailableFreeSpace) < _minimumFreeBytes;
}
