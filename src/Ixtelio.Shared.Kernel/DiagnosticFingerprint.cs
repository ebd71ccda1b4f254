using System.Security.Cryptography;
using System.Text;

namespace Ixtelio.Shared.Kernel;

/// <summary>
/// The fingerprint a diagnostic's shape is grouped under: its category, level and message, and
/// nothing that varies between occurrences (time, correlation id, fields).
/// </summary>
internal static class DiagnosticFingerprint
{
    /// <summary>
    /// A stable hash, the same in every process and run, so a line written by an earlier run is
    /// found again under it; hex digits only, so it never contains a space.
    /// </summary>
    public static string OfShape(DiagnosticCategory category, DiagnosticLevel level, string message)
    {
        var shape = category.ToString().ToLowerInvariant() + "|" + level.ToString().ToLowerInvariant() + "|" + message;
        return Convert.ToHexStringLower(SHA256.HashData(Encoding.UTF8.GetBytes(shape)), 0, 8);
    }
}
