namespace Ixtelio.Desktop.Diagnostics;

/// <summary>
/// Where diagnostics live on disk, and nothing else: the folder is named in one place so
/// everything that reads or writes it agrees on the same folder.
/// </summary>
public static class DiagnosticsRoot
{
    /// <summary>The folder name every reader and writer of diagnostics agrees on.</summary>
    public const string FolderName = "ixtelio_logs";

    /// <summary>
    /// The per-user local application data folder. A missing folder is reported, not guessed
    /// around.
    /// </summary>
    public static string DefaultPath()
    {
        var local = Environment.GetFolderPath(
            Environment.SpecialFolder.LocalApplicationData,
            Environment.SpecialFolderOption.DoNotVerify);
        if (string.IsNullOrWhiteSpace(local))
        {
            throw new InvalidOperationException(
                "The per-user application data folder is not available; a diagnostics root cannot be chosen.");
        }

        return Path.Combine(local, "IxtelioGroup", FolderName);
    }
}
