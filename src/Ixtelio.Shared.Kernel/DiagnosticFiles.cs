namespace Ixtelio.Shared.Kernel;

/// <summary>
/// Where each category's files lie under the diagnostics root, and the few file operations the
/// writer, the rotation and the sweep share. Each category has its own folder
/// (<c>fault/</c>), its open file (<c>fault-current.log</c>) and its archives
/// (<c>fault-yyyyMMddHHmmss.log</c>). A file is held while a <c>.hold</c> file sits beside it
/// under the same name (<c>fault-20240101120000.log.hold</c>).
/// </summary>
public static class DiagnosticFiles
{
    private const string HoldSuffix = ".hold";

    public static string DirectoryFor(string root, DiagnosticCategory category)
        => Path.Combine(root, Name(category));

    public static string CurrentFileFor(string root, DiagnosticCategory category)
        => Path.Combine(DirectoryFor(root, category), Name(category) + "-current.log");

    public static bool IsCurrentFile(string root, DiagnosticCategory category, string file)
        => string.Equals(Path.GetFullPath(file), Path.GetFullPath(CurrentFileFor(root, category)), StringComparison.Ordinal);

    /// <summary>
    /// Whether the category's folder is a real folder whose files can be listed. A link is not
    /// walked, so nothing outside the root is ever judged or deleted through it.
    /// </summary>
    internal static bool IsCategoryDirectoryWalkable(string root, DiagnosticCategory category)
    {
        var directory = new DirectoryInfo(DirectoryFor(root, category));
        try
        {
            if (!directory.Exists || directory.Attributes.HasFlag(FileAttributes.ReparsePoint))
            {
                return false;
            }

            _ = directory.EnumerateFiles().Any();
            return true;
        }
        catch (Exception exception) when (exception is IOException or UnauthorizedAccessException)
        {
            return false;
        }
    }

    internal static bool IsUnderHold(string file) => File.Exists(file + HoldSuffix);

    /// <summary>Deletes the file if it lies inside the root; false when it does not or cannot be deleted.</summary>
    internal static bool TryDeleteInside(string root, string path)
    {
        var inside = Path.GetFullPath(root).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        if (!Path.GetFullPath(path).StartsWith(inside, StringComparison.Ordinal))
        {
            return false;
        }

        try
        {
            File.Delete(path);
            return true;
        }
        catch (Exception exception) when (exception is IOException or UnauthorizedAccessException)
        {
            return false;
        }
    }

    /// <summary>
    /// The archive path for the name, or, when it is taken, the first free one with a four-digit
    /// suffix from _0002 (<c>fault-20240101120000_0002.log</c>).
    /// </summary>
    internal static string UniqueRotatedPath(string directory, string fileName)
    {
        var stem = Path.GetFileNameWithoutExtension(fileName);
        var extension = Path.GetExtension(fileName);
        var target = Path.Combine(directory, fileName);
        for (var collision = 2; File.Exists(target); collision++)
        {
            target = Path.Combine(directory, $"{stem}_{collision:D4}{extension}");
        }

        return target;
    }

    /// <summary>Moves the file's hold, if it has one, to the target's name.</summary>
    internal static bool TryMoveHold(string path, string target)
    {
        try
        {
            if (IsUnderHold(path))
            {
                File.Move(path + HoldSuffix, target + HoldSuffix);
            }

            return true;
        }
        catch (Exception exception) when (exception is IOException or UnauthorizedAccessException)
        {
            return false;
        }
    }

    /// <summary>Puts a hold moved to the target back on the file.</summary>
    internal static bool TryRestoreHold(string path, string target) => TryMoveHold(target, path);

    private static string Name(DiagnosticCategory category) => category.ToString().ToLowerInvariant();
}
