using System.Globalization;
using System.Text;
using Ixtelio.Shared.Kernel;

namespace Ixtelio.Desktop.Diagnostics;

/// <summary>
/// The single in-process consumer diagnostics are written through. It owns the periodic
/// sweep, the fault journal, and the framework-warning capture: every path that could have
/// something to say is wired here, by the application, before the first window is shown.
/// </summary>
public sealed class DesktopDiagnostics : IDiagnosticSink, IDisposable
{
    private readonly DiagnosticFileWriter _writer;
    private readonly OccurrenceCountingWriter _counting;
    private readonly DesktopCrashJournal _journal;
    private readonly Action<string> _report;
    private Timer? _timer;
    private bool _started;
    private bool _stopped;

    private readonly string _correlationId = Guid.NewGuid().ToString("n");
    private readonly object _gate = new();

    public DesktopDiagnostics(
        string? root = null,
        DiagnosticWriterOptions? options = null,
        Action<string>? report = null)
    {
        Root = Path.GetFullPath(root ?? DiagnosticsRoot.DefaultPath());
        Directory.CreateDirectory(Root);
        _report = report ?? (message => Console.Error.WriteLine(message));
        _writer = new DiagnosticFileWriter(
            Root,
            new DeclaredRetentionRegistry(),
            options ?? new DiagnosticWriterOptions());
        _counting = new OccurrenceCountingWriter(Root, _writer);
        _journal = new DesktopCrashJournal(Root, this);
    }

    /// <summary>The folder every one of these diagnostics is written under.</summary>
    public string Root { get; }

    /// <summary>
    /// Begins sweeping and journaling. Called once by the application before any window exists;
    /// idempotent, so the first call is the one that matters.
    /// </summary>
    public void Start(TimeSpan? sweepInterval = null)
    {
        var interval = sweepInterval ?? TimeSpan.FromMinutes(15);
        if (interval <= TimeSpan.Zero)
        {
            throw new ArgumentOutOfRangeException(nameof(sweepInterval), "The sweep interval must be positive.");
        }

        lock (_gate)
        {
            if (_started)
            {
                return;
            }

            _started = true;
        }

        _journal.Attach();
        _journal.ReplayPending();
        Sweep();
        Operational("app.started", ("runtime", Environment.Version.ToString()), ("os", Environment.OSVersion.VersionString));

        lock (_gate)
        {
            _timer = new Timer(_ => Sweep(), null, interval, interval);
        }
    }

    /// <summary>Runs one retention sweep now.</summary>
    public void Sweep()
    {
        try
        {
            _writer.EnforceRetention(IxtelioDateTime.UtcNow());
        }
        catch (Exception failure) when (failure is IOException or UnauthorizedAccessException)
        {
            // A sweep that cannot delete one file must not stop the next from running; the
            // condition surfaces here instead of being swallowed.
            Fault("diagnostics.sweep.failed", failure);
        }
    }

    /// <summary>A defect: handled here so the next one does not take the process down.</summary>
    public void Fault(string message, Exception? failure = null, params (string Name, string Value)[] fields)
        => Write(DiagnosticCategory.Fault, DiagnosticLevel.Error, message, WithFailure(fields, failure));

    /// <summary>Evidence about an authentication or authorization decision.</summary>
    public void Security(string message, params (string Name, string Value)[] fields)
        => Write(DiagnosticCategory.Security, DiagnosticLevel.Information, message, Fields(fields));

    /// <summary>Evidence about a privileged service operation.</summary>
    public void Audit(string message, params (string Name, string Value)[] fields)
        => Write(DiagnosticCategory.Audit, DiagnosticLevel.Information, message, Fields(fields));

    /// <summary>A lifecycle transition or command execution.</summary>
    public void Operational(string message, params (string Name, string Value)[] fields)
        => Write(DiagnosticCategory.Operational, DiagnosticLevel.Information, message, Fields(fields));

    /// <summary>
    /// A framework warning: what the platform says is wrong about the UI even though it did not
    /// fail. Routed here rather than to a console nobody reads.
    /// </summary>
    public void FrameworkWarning(string message, params (string Name, string Value)[] fields)
        => Write(DiagnosticCategory.Operational, DiagnosticLevel.Warning, message, Fields(fields));

    /// <summary>Latency, queue depth, throughput, or rendering evidence.</summary>
    public void Performance(string message, params (string Name, string Value)[] fields)
        => Write(DiagnosticCategory.Performance, DiagnosticLevel.Information, message, Fields(fields));

    /// <summary>Verbose diagnostics, written like every other category.</summary>
    public void Debug(string message, params (string Name, string Value)[] fields)
        => Write(DiagnosticCategory.Debug, DiagnosticLevel.Debug, message, Fields(fields));

    /// <summary>
    /// Persists the crash record the next launch will read. Synchronous and complete by the time
    /// it returns, because this is the last act of the process.
    /// </summary>
    public void CaptureUnhandled(string whatHappened, Exception failure)
        => _journal.Capture(whatHappened, failure);

    /// <summary>Stops the sweep timer; the file writer and journal remain usable.</summary>
    public void Stop()
    {
        lock (_gate)
        {
            if (!_started || _stopped)
            {
                return;
            }

            _stopped = true;
            _timer?.Dispose();
            _timer = null;
        }

        Operational("app.stopped");
    }

    public void Dispose() => Stop();

    void IDiagnosticSink.Record(DiagnosticEvent diagnostic) => Record(diagnostic);

    private void Record(DiagnosticEvent diagnostic)
    {
        ArgumentNullException.ThrowIfNull(diagnostic);
        // Every record carries this process's correlation id unless the caller named another.
        var withCorrelation = diagnostic.CorrelationId is null
            ? diagnostic with { CorrelationId = _correlationId }
            : diagnostic;

        try
        {
            _counting.Write(withCorrelation);
        }
        catch (Exception failure) when (failure is IOException or UnauthorizedAccessException)
        {
            // A diagnostic that cannot be written must not itself become the defect it was
            // recording; reporting it is all that remains to do.
            _report($"diagnostics: a diagnostic could not be written: {failure.Message}");
        }
    }

    private void Write(
        DiagnosticCategory category,
        DiagnosticLevel level,
        string message,
        IReadOnlyDictionary<string, string>? fields)
    {
        Record(new DiagnosticEvent
        {
            Category = category,
            Level = level,
            Message = message,
            OccurredAtUtc = IxtelioDateTime.UtcNow(),
            Fields = fields,
        });
    }

    private static Dictionary<string, string> Fields((string Name, string Value)[] fields)
    {
        var map = new Dictionary<string, string>(StringComparer.Ordinal);
        foreach (var (name, value) in fields)
        {
            map[name] = value;
        }

        return map;
    }

    private static Dictionary<string, string> WithFailure(
        (string Name, string Value)[] fields,
        Exception? failure)
    {
        var map = Fields(fields);
        if (failure is not null)
        {
            map["exception"] = failure.GetType().Name + ": " + failure.Message;
        }

        return map;
    }
}

/// <summary>
/// Collapses identical occurrences of a diagnostic. The first occurrence is written through
/// <see cref="DiagnosticFileWriter"/> with a fixed-width occurrence count; each later occurrence
/// with the same category and shape fingerprint raises that count, and sets the fixed-width time
/// of the last occurrence after it, in place in the category's current file instead of being
/// written again. When the counted record can no longer be found where it was, the occurrence is
/// written as a new record.
/// </summary>
internal sealed class OccurrenceCountingWriter
{
    /// <summary>The fixed width of the occurrence count.</summary>
    private const int CountDigits = 8;

    private const int MaxCount = 99_999_999;
    private const string Marker = "occurrences=";
    private const string LastSeenMarker = ";lastSeen=";
    private const string Stamp = "yyyy-MM-ddTHH:mm:ss.fff'Z'";

    private readonly string _root;
    private readonly DiagnosticFileWriter _writer;
    private readonly object _gate = new();
    private readonly Dictionary<(DiagnosticCategory Category, string Fingerprint), Indexed> _index = new();

    internal OccurrenceCountingWriter(string root, DiagnosticFileWriter writer)
    {
        _root = root;
        _writer = writer;
    }

    internal void Write(DiagnosticEvent diagnostic)
    {
        var fingerprint = diagnostic.ShapeFingerprint;
        lock (_gate)
        {
            var key = (diagnostic.Category, fingerprint);
            if (_index.TryGetValue(key, out var indexed) && TryIncrement(indexed, diagnostic.OccurredAtUtc))
            {
                return;
            }

            _index.Remove(key);
            var path = DiagnosticFiles.CurrentFileFor(_root, diagnostic.Category);
            if (TryFind(path, fingerprint, out var found))
            {
                _index[key] = found;
                if (TryIncrement(found, diagnostic.OccurredAtUtc))
                {
                    return;
                }

                _index.Remove(key);
            }

            Append(diagnostic, fingerprint, path);
        }
    }

    private void Append(DiagnosticEvent diagnostic, string fingerprint, string path)
    {
        var before = File.Exists(path) ? new FileInfo(path).Length : 0;
        var counted = WithOccurrences(diagnostic, 1);
        // The rendering is built here only to find where the count is written: that byte offset
        // is what lets the count be raised in place, which is why the digits are an ASCII field
        // of fixed width.
        var rendering = counted.Render();
        var at = rendering.LastIndexOf(Marker, StringComparison.Ordinal);
        if (at < 0)
        {
            throw new InvalidOperationException("The rendered diagnostic does not carry its occurrence field.");
        }

        _writer.Write(counted);
        if (!File.Exists(path))
        {
            return;
        }

        var added = Encoding.UTF8.GetByteCount(rendering)
            + Encoding.UTF8.GetByteCount(Environment.NewLine);
        if (new FileInfo(path).Length < before + added)
        {
            // The record is not where it was expected, so its count cannot be located by offset;
            // a later occurrence falls back to searching the file.
            return;
        }

        var countOffset = before + Encoding.UTF8.GetByteCount(rendering[..(at + Marker.Length)]);
        _index[(diagnostic.Category, fingerprint)] = new Indexed
        {
            Path = path,
            CountOffset = countOffset,
            Count = 1,
            Fingerprint = fingerprint,
        };
    }

    /// <summary>
    /// Raises the occurrence count of an already written record, with the time it was last seen,
    /// and flushes it.
    ///
    /// <para>
    /// The count is verified against the file rather than trusted on its own, because the
    /// cleanup sweep may have replaced the file between one occurrence and the next.
    /// </para>
    /// </summary>
    private static bool TryIncrement(Indexed indexed, DateTime seenAtUtc)
    {
        if (indexed.Count >= MaxCount)
        {
            // The count field can represent no further occurrence, so this deliberately stops
            // touching the file. The original diagnostic remains, but further occurrences must
            // not rewrite the shared file.
            return true;
        }

        var next = indexed.Count + 1;
        var current = Encoding.ASCII.GetBytes(
            indexed.Count.ToString("D" + CountDigits, CultureInfo.InvariantCulture) + LastSeenMarker);
        var replacement = Encoding.ASCII.GetBytes(
            next.ToString("D" + CountDigits, CultureInfo.InvariantCulture) + LastSeenMarker
            + seenAtUtc.ToString(Stamp, CultureInfo.InvariantCulture));
        try
        {
            using var stream = new FileStream(
                indexed.Path,
                FileMode.Open,
                FileAccess.ReadWrite,
                FileShare.ReadWrite);
            if (stream.Length < indexed.CountOffset + replacement.Length)
            {
                return false;
            }

            // The fingerprint belongs to the same line as the count and was written before it, so
            // a small window ahead of the offset is enough to confirm they are still together;
            // the exact digits are then compared again immediately before they are replaced.
            var window = Math.Max(0, indexed.CountOffset - 256);
            var before = new byte[indexed.CountOffset + current.Length - window];
            stream.Seek(window, SeekOrigin.Begin);
            stream.ReadExactly(before);
            var context = Encoding.UTF8.GetString(before);
            if (!context.Contains("fingerprint=" + indexed.Fingerprint, StringComparison.Ordinal))
            {
                return false;
            }

            var exactOffset = (int)(indexed.CountOffset - window);
            if (!before.AsSpan(exactOffset, current.Length).SequenceEqual(current))
            {
                return false;
            }

            stream.Seek(indexed.CountOffset, SeekOrigin.Begin);
            stream.Write(replacement);
            stream.Flush();
            indexed.Count = next;
            return true;
        }
        catch (Exception failure) when (failure is IOException or UnauthorizedAccessException)
        {
            return false;
        }
    }

    /// <summary>
    /// Finds the last occurrence of a fingerprint in a file, so an identical occurrence written
    /// by an earlier run is counted into rather than written a second time.
    /// </summary>
    private static bool TryFind(string path, string fingerprint, out Indexed indexed)
    {
        indexed = new Indexed();
        if (!File.Exists(path))
        {
            return false;
        }

        byte[] content;
        try
        {
            content = File.ReadAllBytes(path);
        }
        catch (Exception failure) when (failure is IOException or UnauthorizedAccessException)
        {
            return false;
        }

        // A matching line carries the fingerprint before its occurrence count; the last such
        // line in the file wins.
        var token = " fingerprint=" + fingerprint;
        var found = false;
        var start = 0;
        for (var offset = 0; offset <= content.Length; offset++)
        {
            if (offset < content.Length && content[offset] != '\n')
            {
                continue;
            }

            var length = offset - start;
            var line = Encoding.UTF8.GetString(content, start, length).TrimEnd('\r');
            var fingerprintAt = line.IndexOf(token, StringComparison.Ordinal);
            var countAt = line.LastIndexOf(Marker, StringComparison.Ordinal);
            if (fingerprintAt >= 0 && countAt > fingerprintAt
                && countAt + Marker.Length + CountDigits <= line.Length
                && int.TryParse(
                    line.AsSpan(countAt + Marker.Length, CountDigits),
                    NumberStyles.None,
                    CultureInfo.InvariantCulture,
                    out var count))
            {
                var before = Encoding.UTF8.GetByteCount(line[..(countAt + Marker.Length)]);
                indexed = new Indexed
                {
                    Path = path,
                    CountOffset = start + before,
                    Count = count,
                    Fingerprint = fingerprint,
                };
                found = true;
            }

            start = offset + 1;
        }

        return found;
    }

    private static DiagnosticEvent WithOccurrences(DiagnosticEvent diagnostic, int count)
    {
        // The fields are copied so the caller's event is left as it was.
        var fields = diagnostic.Fields is null
            ? new Dictionary<string, string>(StringComparer.Ordinal)
            : new Dictionary<string, string>(diagnostic.Fields, StringComparer.Ordinal);
        fields["occurrences"] = count.ToString("D" + CountDigits, CultureInfo.InvariantCulture);
        fields["lastSeen"] = diagnostic.OccurredAtUtc.ToString(Stamp, CultureInfo.InvariantCulture);
        return diagnostic with { Fields = fields };
    }

    private sealed class Indexed
    {
        internal long CountOffset { get; init; }
        internal int Count { get; set; }
        internal string Path { get; init; } = string.Empty;
        internal string Fingerprint { get; init; } = string.Empty;
    }
}
