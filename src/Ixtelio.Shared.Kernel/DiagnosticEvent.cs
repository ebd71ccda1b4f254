using System.Globalization;
using System.Text;

namespace Ixtelio.Shared.Kernel;

/// <summary>
/// One diagnostic: what happened, in which category and at which level, when, and the fields
/// that go with it.
/// </summary>
public sealed record DiagnosticEvent
{
    public required DiagnosticCategory Category { get; init; }

    public required DiagnosticLevel Level { get; init; }

    /// <summary>A stable key for what happened, not prose: it is what occurrences are grouped by.</summary>
    public required string Message { get; init; }

    public required DateTime OccurredAtUtc { get; init; }

    public IReadOnlyDictionary<string, string>? Fields { get; init; }

    public string? CorrelationId { get; init; }

    /// <summary>The fingerprint of the category, level and message; fields and time do not count.</summary>
    public string ShapeFingerprint => DiagnosticFingerprint.OfShape(Category, Level, Message);

    /// <summary>
    /// The event as one line: date, time, level, category, message, then
    /// <c>correlationId=</c>, <c>fingerprint=</c> and the <c>fields=</c> block
    /// (<c>name=value</c> joined by ';'), the layout <see cref="DiagnosticIndexEntry"/> reads back.
    /// The <c>occurrences</c> field leads the block, so its digits sit right after the fingerprint,
    /// and <c>lastSeen</c> follows it, so both can be rewritten in place; the rest follow by name,
    /// so the same event always renders the same line. Values are redacted here
    /// (<see cref="DiagnosticRedaction"/>), and line breaks are written as <c>\n</c>.
    /// </summary>
    public string Render()
    {
        var line = new StringBuilder()
            .Append(OccurredAtUtc.ToString("yyyy-MM-dd HH:mm:ss.fff'Z'", CultureInfo.InvariantCulture))
            .Append(' ').Append(Level.ToString().ToLowerInvariant())
            .Append(' ').Append(Category.ToString().ToLowerInvariant())
            .Append(' ').Append(OneLine(Message));
        if (CorrelationId is not null)
        {
            line.Append(" correlationId=").Append(OneLine(CorrelationId));
        }

        line.Append(" fingerprint=").Append(ShapeFingerprint);
        if (Fields is { Count: > 0 })
        {
            var ordered = Fields
                .OrderBy(field => field.Key switch { "occurrences" => 0, "lastSeen" => 1, _ => 2 })
                .ThenBy(field => field.Key, StringComparer.Ordinal)
                .Select(field => field.Key + "=" + OneLine(DiagnosticRedaction.Redact(field.Key, field.Value)));
            line.Append(" fields=").AppendJoin(';', ordered);
        }

        return line.ToString();
    }

    private static string OneLine(string text) => text.Replace("\r", "\\r").Replace("\n", "\\n");
}
