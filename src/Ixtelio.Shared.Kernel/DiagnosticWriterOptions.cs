namespace Ixtelio.Shared.Kernel;

/// <summary>
/// The limits the diagnostics writer rotates, indexes and reclaims space by. The defaults are
/// what the desktop runs with.
/// </summary>
public sealed class DiagnosticWriterOptions
{
    /// <summary>A current file this large is archived; it is also archived once its day is over.</summary>
    public long MaxFileBytes { get; init; } = 8L * 1024 * 1024;

    /// <summary>How many archives a category folder keeps when a rotation prunes it.</summary>
    public int KeepRotatedFiles { get; init; } = 1000;

    /// <summary>An index this large is set aside before the next summary is written.</summary>
    public long MaxIndexBytes { get; init; } = 1024 * 1024;

    public int KeepIndexBackups { get; init; } = 5;

    /// <summary>Below this much free space on the root's volume, the sweep reclaims space.</summary>
    public long MinimumFreeBytes { get; init; } = 256L * 1024 * 1024;

    /// <summary>The free-space reading; null reads the volume itself.</summary>
    public IVolumeFreeSpace? FreeSpace { get; init; }
}
