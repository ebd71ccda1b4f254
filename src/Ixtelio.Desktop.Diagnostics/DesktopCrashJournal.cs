using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using Ixtelio.Shared.Kernel;

namespace Ixtelio.Desktop.Diagnostics;

/// <summary>
/// The fault journal: a crash is written to its own file under the root the moment it is
/// captured, because the process may not live to write anything else, and the next start
/// records it through the sink like any other fault.
/// </summary>
internal sealed class DesktopCrashJournal
{
    private const string Pending = ".pending";

    private readonly string _directory;
    private readonly IDiagnosticSink _sink;

    internal DesktopCrashJournal(string root, IDiagnosticSink sink)
    {
        _directory = Path.Combine(root, "crash-journal");
        _sink = sink;
    }

    /// <summary>Captures exceptions no thread handled, not only those the UI thread reports.</summary>
    internal void Attach()
        => AppDomain.CurrentDomain.UnhandledException += (_, args) =>
        {
            if (args.ExceptionObject is Exception failure)
            {
                Capture("process.unhandled", failure);
            }
        };

    /// <summary>
    /// Records each crash an earlier run captured, oldest first, and then removes its file; a
    /// file that cannot be read stays for the next start.
    /// </summary>
    internal void ReplayPending()
    {
        if (!Directory.Exists(_directory))
        {
            return;
        }

        foreach (var file in Directory.EnumerateFiles(_directory, "*" + Pending).Order(StringComparer.Ordinal))
        {
            string[] lines;
            try
            {
                lines = File.ReadAllLines(file, Encoding.UTF8);
            }
            catch (Exception failure) when (failure is IOException or UnauthorizedAccessException)
            {
                continue;
            }

            if (lines.Length < 3)
            {
                continue;
            }

            _sink.Record(new DiagnosticEvent
            {
                Category = DiagnosticCategory.Fault,
                Level = DiagnosticLevel.Error,
                Message = Key(lines[0], string.Join("\n", lines[2..])),
                OccurredAtUtc = DateTime.Parse(lines[1], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind),
                Fields = new Dictionary<string, string>(StringComparer.Ordinal)
                {
                    ["exception"] = lines[2],
                    ["detail"] = string.Join("\n", lines[3..]),
                },
            });
            File.Delete(file);
        }
    }

    /// <summary>
    /// Writes the crash and flushes it to the disk before returning. The file appears under its
    /// final name only once complete, so a replay never reads half a record; if it cannot be
    /// written, the crash is recorded through the sink at once instead.
    /// </summary>
    internal void Capture(string whatHappened, Exception failure)
    {
        var occurredAt = IxtelioDateTime.UtcNow();
        var name = $"crash-{occurredAt.ToString("yyyyMMddHHmmssfff", CultureInfo.InvariantCulture)}-{Guid.NewGuid():n}";
        // The exception takes one line of the record, so its message's line breaks are written as \n.
        var exception = (failure.GetType().Name + ": " + failure.Message).ReplaceLineEndings("\\n");
        var record = string.Join(
            "\n",
            whatHappened,
            occurredAt.ToString("O", CultureInfo.InvariantCulture),
            exception,
            failure.ToString());
        try
        {
            Directory.CreateDirectory(_directory);
            var partial = Path.Combine(_directory, name + ".partial");
            using (var stream = new FileStream(partial, FileMode.CreateNew, FileAccess.Write, FileShare.None, 4096, FileOptions.WriteThrough))
            {
                stream.Write(new UTF8Encoding(false).GetBytes(record));
                stream.Flush(flushToDisk: true);
            }

            File.Move(partial, Path.Combine(_directory, name + Pending));
        }
        catch (Exception unwritten) when (unwritten is IOException or UnauthorizedAccessException)
        {
            _sink.Record(new DiagnosticEvent
            {
                Category = DiagnosticCategory.Fault,
                Level = DiagnosticLevel.Error,
                Message = Key(whatHappened, exception + "\n" + failure.ToString().ReplaceLineEndings("\n")),
                OccurredAtUtc = occurredAt,
                Fields = new Dictionary<string, string>(StringComparer.Ordinal)
                {
                    ["exception"] = exception,
                    ["detail"] = failure.ToString(),
                },
            });
        }
    }

    /// <summary>
    /// What a crash is recorded under: what happened and a short hash of its exception and detail, so
    /// the same crash again is counted as a repeat and a different one gets a line of its own.
    /// </summary>
    private static string Key(string whatHappened, string exceptionAndDetail)
        => whatHappened + "." + Convert.ToHexStringLower(SHA256.HashData(Encoding.UTF8.GetBytes(exceptionAndDetail)), 0, 4);
}
