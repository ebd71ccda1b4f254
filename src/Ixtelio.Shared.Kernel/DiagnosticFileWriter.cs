using System.Globalization;
using System.Text;

namespace Ixtelio.Shared.Kernel;

/// <summary>
/// Writes diagnostics to their category's current file under the root and keeps the root in
/// order: rotation, the retention sweep with its disk-pressure pass, and the index.
/// </summary>
/// <remarks>
/// Writes and sweeps are serialized, so a file is never archived or deleted halfway through an
/// append. File-system failures are thrown to the caller, which decides what a failure means.
/// </remarks>
public sealed class DiagnosticFileWriter
{
    private const string IndexFileName = "diagnostics-index-current.log";
    private const string CorrelationMarker = " correlationId=";
    private const string FieldsMarker = " fields=";
    private const string OccurrencesField = "occurrences=";
    private const string LastSeenField = "lastSeen=";

    private static readonly UTF8Encoding Utf8 = new(encoderShouldEmitUTF8Identifier: false);

    private readonly string _root;
    private readonly DiagnosticWriterOptions _options;
    private readonly DiagnosticRotation _rotation;
    private readonly DiagnosticRetentionSweep _sweep;
    private readonly object _gate = new();

    public DiagnosticFileWriter(string root, IRetentionRegistry retention, DiagnosticWriterOptions options)
    {
        _root = root;
        _options = options;
        // A registry that fails for a category leaves it swept under the safe default, never unswept.
        var safe = new SafeRetentionRegistry(retention);
        _rotation = new DiagnosticRotation(root);
        _sweep = new DiagnosticRetentionSweep(
            root,
            safe,
            new DiagnosticDiskPressure(root, safe, options.FreeSpace, options.MinimumFreeBytes));
    }

    /// <summary>Appends the rendered event as one line to its category's current file.</summary>
    public void Write(DiagnosticEvent diagnostic)
    {
        var line = diagnostic.Render() + Environment.NewLine;
        lock (_gate)
        {
            var path = DiagnosticFiles.CurrentFileFor(_root, diagnostic.Category);
            Directory.CreateDirectory(Path.GetDirectoryName(path)!);
            RotateIfDue(diagnostic.Category, IxtelioDateTime.UtcNow());
            File.AppendAllText(path, line, Utf8);
        }
    }

    /// <summary>
    /// Archives every current file whose rotation is due, applies each category's retention by
    /// the given clock, and rewrites the index from the files that remain.
    /// </summary>
    public DiagnosticSweepReport EnforceRetention(DateTime utcNow)
    {
        lock (_gate)
        {
            foreach (var category in Enum.GetValues<DiagnosticCategory>())
            {
                RotateIfDue(category, utcNow);
            }

            var report = _sweep.Apply(utcNow);
            WriteIndex();
            return report;
        }
    }

    /// <summary>
    /// A current file is archived once it reaches the size limit or its day is over. A rotation
    /// that fails leaves the file in place, and the next write or sweep tries again.
    /// </summary>
    private void RotateIfDue(DiagnosticCategory category, DateTime utcNow)
    {
        var current = new FileInfo(DiagnosticFiles.CurrentFileFor(_root, category));
        if (current.Exists && (current.Length >= _options.MaxFileBytes || current.LastWriteTimeUtc.Date < utcNow.Date))
        {
            _rotation.Rotate(current.FullName, category, _options.KeepRotatedFiles);
        }
    }

    /// <summary>
    /// The index holds one summary per shape. Shapes still in the files are summarized afresh;
    /// shapes whose files are gone keep the summary the index already had, until the index grows
    /// past its limit and is set aside.
    /// </summary>
    private void WriteIndex()
    {
        var path = Path.Combine(_root, IndexFileName);
        var entries = new Dictionary<string, DiagnosticIndexEntry>(StringComparer.Ordinal);
        if (File.Exists(path))
        {
            DiagnosticIndexRotation.Apply(_root, path, _options.MaxIndexBytes, _options.KeepIndexBackups);
        }

        if (File.Exists(path))
        {
            foreach (var line in File.ReadLines(path, Utf8).Where(line => line.Length > 0))
            {
                var entry = DiagnosticIndexEntry.Parse(line);
                entries[DiagnosticIndexEntry.EffectiveKey(entry)] = entry;
            }
        }

        foreach (var entry in Summarize())
        {
            entries[entry.Key] = entry;
        }

        File.WriteAllLines(path, entries.Values.Select(entry => entry.Render()), Utf8);
    }

    /// <summary>
    /// Summarizes every line of every category file, oldest archive first, so a summary's source
    /// and offset name the first line of its shape.
    /// </summary>
    private IEnumerable<DiagnosticIndexEntry> Summarize()
    {
        var summaries = new Dictionary<string, DiagnosticIndexEntry>(StringComparer.Ordinal);
        foreach (var category in Enum.GetValues<DiagnosticCategory>())
        {
            if (!DiagnosticFiles.IsCategoryDirectoryWalkable(_root, category))
            {
                continue;
            }

            var files = Directory.EnumerateFiles(DiagnosticFiles.DirectoryFor(_root, category), "*.log")
                .Order(StringComparer.Ordinal);
            foreach (var file in files)
            {
                var source = Path.GetRelativePath(_root, file).Replace('\\', '/');
                var content = File.ReadAllBytes(file);
                var start = 0;
                for (var at = 0; at <= content.Length; at++)
                {
                    if (at < content.Length && content[at] != '\n')
                    {
                        continue;
                    }

                    var line = Utf8.GetString(content, start, at - start).TrimEnd('\r');
                    if (Summary(line, source, start) is { } entry)
                    {
                        if (summaries.TryGetValue(entry.Key, out var known))
                        {
                            known.Count += entry.Count;
                            known.FirstSeen = entry.FirstSeen < known.FirstSeen ? entry.FirstSeen : known.FirstSeen;
                            known.LastSeen = entry.LastSeen > known.LastSeen ? entry.LastSeen : known.LastSeen;
                        }
                        else
                        {
                            summaries[entry.Key] = entry;
                        }
                    }

                    start = at + 1;
                }
            }
        }

        return summaries.Values;
    }

    /// <summary>
    /// One rendered line as a summary of its own occurrences: the prefix without its correlation
    /// id, the fields without the count and the last occurrence's time, which become the summary's
    /// count and last seen. Null for a line that carries no fingerprint.
    /// </summary>
    private static DiagnosticIndexEntry? Summary(string line, string source, long offset)
    {
        var fieldsAt = line.IndexOf(FieldsMarker, StringComparison.Ordinal);
        var prefix = fieldsAt < 0 ? line : line[..fieldsAt];
        var correlationAt = prefix.IndexOf(CorrelationMarker, StringComparison.Ordinal);
        if (correlationAt >= 0)
        {
            var end = prefix.IndexOf(' ', correlationAt + 1);
            prefix = prefix[..correlationAt] + (end < 0 ? string.Empty : prefix[end..]);
        }

        var fingerprint = DiagnosticIndexEntry.FingerprintOf(prefix);
        if (fingerprint is null)
        {
            return null;
        }

        var values = fieldsAt < 0 ? [] : line[(fieldsAt + FieldsMarker.Length)..].Split(';');
        var occurrences = values.FirstOrDefault(value => value.StartsWith(OccurrencesField, StringComparison.Ordinal));
        var last = values.FirstOrDefault(value => value.StartsWith(LastSeenField, StringComparison.Ordinal));
        var count = occurrences is not null
            && int.TryParse(occurrences.AsSpan(OccurrencesField.Length), NumberStyles.None, CultureInfo.InvariantCulture, out var counted)
                ? counted
                : 1;
        var stamp = prefix.Split(' ', 3);
        var seen = Time(stamp[0] + "T" + stamp[1]) ?? DateTime.MinValue;
        return new DiagnosticIndexEntry
        {
            Key = fingerprint,
            Fingerprint = fingerprint,
            Prefix = prefix,
            ProducerFields = string.Join(";", values.Where(value => !ReferenceEquals(value, occurrences) && !ReferenceEquals(value, last))),
            Count = count,
            FirstSeen = seen,
            LastSeen = last is not null && Time(last[LastSeenField.Length..]) is { } lastSeen ? lastSeen : seen,
            Source = source,
            Offset = offset,
        };
    }

    /// <summary>A written UTC time, or null when the text is not one.</summary>
    private static DateTime? Time(string text)
        => DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out var parsed)
            ? parsed
            : null;
}
