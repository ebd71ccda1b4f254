using Ixtelio.Shared.Kernel;

namespace Ixtelio.Tests.Diagnostics;

/// <summary>A temporary diagnostics root, removed after each test.</summary>
public abstract class DiagnosticsTestRoot : IDisposable
{
    protected readonly string Root = Directory.CreateTempSubdirectory("ixtelio-diag-").FullName;

    protected static DiagnosticWriterOptions Free(long bytes) => new() { FreeSpace = new FreeSpace(bytes) };

    /// <summary>A closed file in the category's folder, last written the given days ago, held if asked.</summary>
    protected string Archive(string category, string name, double ageDays, bool held = false, DateTime? now = null)
    {
        var path = Path.Combine(Root, category, name);
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        File.WriteAllText(path, "x\n");
        File.SetLastWriteTimeUtc(path, (now ?? DateTime.UtcNow).AddDays(-ageDays));
        if (held)
        {
            File.WriteAllText(path + ".hold", "");
        }

        return path;
    }

    public void Dispose() => Directory.Delete(Root, recursive: true);

    private sealed class FreeSpace(long bytes) : IVolumeFreeSpace
    {
        public long AvailableBytes(string path) => bytes;
    }
}
