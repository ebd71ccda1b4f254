using System.Globalization;

namespace Ixtelio.Shared.Kernel;

/// <summary>
/// Sets the current index aside without ever discarding any of it.
/// </summary>
/// <remarks>
/// Unlike the per-category files, the index has to be rebuildable from scratch (every summary in it
/// is derived), so there is no hold or watermark protocol here — a set-aside backup is enough, and
/// the backups are themselves trimmed to a bounded count. Setting the file aside instead of
/// truncating it is what keeps the index from growing without bound while still being able to
/// reconstruct how an old summary was reached.
/// </remarks>
internal static class DiagnosticIndexRotation
{
    /// <summary>
    /// The size check comes before the trim, so a file set aside in this call is counted against
    /// maxRotated straight away.
    /// </summary>
    public static void Apply(string directory, string path, long maxBytes, int maxRotated)
    {
        if (new FileInfo(path).Length > maxBytes)
        {
            SetAside(path, directory);
        }

        Trim(directory, maxRotated);
    }

    private static void SetAside(string path, string directory)
    {
        // The backup is named after the last write, so names sort by age and Trim can keep the
        // newest by ordinal order.
        var stamp = File.GetLastWriteTimeUtc(path).ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
        var target = System.IO.Path.Combine(directory, $"diagnostics-index-{stamp}.log");
        // Collisions get a four-digit suffix from _0002, e.g.
        // diagnostics-index-20240101120000_0002.log.
        var collision = 2;
        while (File.Exists(target))
        {
            target = System.IO.Path.Combine(directory, $"diagnostics-index-{stamp}_{collision:D4}.log");
            collision++;
        }

        try
        {
            File.Move(path, target);
        }
        catch (Exception exception) when (exception is System.IO.IOException or UnauthorizedAccessException)
        {
            // The index is rebuildable; losing a set-aside to a transient share violation costs
            // history, not correctness, so a later call retries the move.
        }
    }

    private static void Trim(string directory, int maxRotated)
    {
        // The current index is excluded by name so trimming never removes the live file.
        var backups = Directory.EnumerateFiles(directory, "diagnostics-index-*.log")
            .Where(name => !name.EndsWith("diagnostics-index-current.log", StringComparison.Ordinal))
            .OrderByDescending(name => name, StringComparer.Ordinal)
            .ToArray();
        foreach (var surplus in backups.Skip(maxRotated))
        {
            try
            {
                File.Delete(surplus);
            }
            catch (Exception exception) when (exception is System.IO.IOException or UnauthorizedAccessException)
            {
                // The first failed delete ends the pass; the remaining surplus is left for a later
                // call.
                return;
            }
        }
    }
}
