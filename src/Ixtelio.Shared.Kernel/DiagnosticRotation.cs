using System.Globalization;

namespace Ixtelio.Shared.Kernel;

/// <summary>
/// Archives a category's closed file when its runtime rotation rule fires.
/// </summary>
/// <remarks>
/// A category whose directory is not walkable is refused. The hold is moved to the archive name
/// before the file itself, and restored if the file cannot be moved. A failure leaves the current
/// file in place; the caller keeps appending to it and the rotation is retried on a later write —
/// refusals never lose records.
/// </remarks>
internal sealed class DiagnosticRotation
{
    private string _root;

    public DiagnosticRotation(string root) { _root = root; }

    /// <summary>
    /// Archives the closed category file and prunes its directory; <see langword="null"/> when the
    /// category directory is not walkable, when the hold could not be moved, or when the archive
    /// could not be made — in each case the current file stays in place so no record is lost.
    /// </summary>
    public string? Rotate(string path, DiagnosticCategory category, int keepRotated)
    {
        // Walkability is checked first so nothing is moved in a directory the sweep would refuse.
        if (!DiagnosticFiles.IsCategoryDirectoryWalkable(_root, category))
        {
            return null;
        }
        var directory = DiagnosticFiles.DirectoryFor(_root, category);
        // The archive name is stamped with the last write time, and UniqueRotatedPath picks the
        // name that is actually used.
        var stamp = File.GetLastWriteTimeUtc(path).ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
        var target = DiagnosticFiles.UniqueRotatedPath(directory, category.ToString().ToLowerInvariant() + "-" + stamp + ".log");
        // The hold moves before the file, so the archive is never left without the hold the
        // current file had.
        if (!DiagnosticFiles.TryMoveHold(path, target))
        {
            return null;
        }
        try
        {
            File.Move(path, target);
        }
        catch (Exception exception) when (exception is IOException or UnauthorizedAccessException)
        {
            // Putting the hold back on the current file keeps it protected while the caller keeps
            // appending to it.
            DiagnosticFiles.TryRestoreHold(path, target);
            return null;
        }
        // Pruning runs only after a successful move; failed deletes are ignored and the rotation
        // still succeeds.
        foreach (var surplus in Prunable(directory).Skip(keepRotated))
        {
            DiagnosticFiles.TryDeleteInside(_root, surplus);
        }

        return target;
    }

    /// <summary>
    /// Newest archives sort first by their time stamps, so Skip(keepRotated) leaves only the oldest
    /// to delete.
    /// </summary>
    private static string[] Prunable(string directory)
        => Directory.EnumerateFiles(directory, "*.log")
            .Where(name => !name.EndsWith("-current.log", StringComparison.Ordinal))
            .OrderByDescending(name => name, StringComparer.Ordinal)
            .ToArray();
}
