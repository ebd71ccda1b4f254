namespace Ixtelio.Shared.Kernel;

/// <summary>
/// Free-space query seam for diagnostics disk pressure. The kernel is platform-neutral; a host
/// supplies the real reading, and a test supplies a pressure it cannot otherwise create.
/// </summary>
public interface IVolumeFreeSpace
{
    /// <summary>Bytes available to the process on the volume that holds <paramref name="path"/>.</summary>
    long AvailableBytes(string path);
}
