using System.Globalization;

namespace Ixtelio.Shared.Kernel;

/// <summary>
/// One summarized event in the index: a normalized message shape plus the occurrence count and
/// the time span it covers. The shape is the prefix with the correlation id and the producer
/// fields removed, so the events the index exists to collapse are exactly the events that land on
/// the same shape.
/// </summary>
internal sealed class DiagnosticIndexEntry
{
    /// <summary>
    /// The leading space in each marker stops a word that merely ends in "correlationId=",
    /// "fingerprint=" or "fields=" from counting as a marker.
    /// </summary>
    private const string CorrelationMarker = " correlationId=";
    private const string FingerprintMarker = " fingerprint=";

    private const string FieldsMarker = " fields=";

    public required string Key { get; set; }

    /// <summary>
    /// The fingerprint this entry was summarized under. Read from the indexed line, so re-aggregating
    /// never depends on any plugin still being loaded; <see langword="null"/> only
    /// for an index line written before fingerprints were stamped, which <see cref="DiagnosticIndexEntry.Parse"/>
    /// re-derives from the message.
    /// </summary>
    public string? Fingerprint { get; init; }

    public required string Prefix { get; set; }

    public required string ProducerFields { get; init; }

    public required int Count { get; set; }

    public required DateTime FirstSeen { get; set; }

    public required DateTime LastSeen { get; set; }

    public required string Source { get; set; }

    public required long Offset { get; set; }

    /// <summary>
    /// Writes the prefix, then the fields block: producer fields first and the five attribution
    /// values last, so a line read back keeps the split Parse relies on.
    /// </summary>
    public string Render()
    {
        var attribution = new[]
        {
            $"count={Count.ToString(CultureInfo.InvariantCulture)}",
            $"firstSeen={Stamp(FirstSeen)}",
            $"lastSeen={Stamp(LastSeen)}",
            $"source={Source}",
            $"offset={Offset.ToString(CultureInfo.InvariantCulture)}",
        };
        var rendered = string.Join(";", attribution);
        // With no producer fields, the attribution follows the marker directly, so no empty
        // leading value is written.
        return ProducerFields.Length == 0
            ? Prefix + FieldsMarker + rendered
            : Prefix + FieldsMarker + ProducerFields + ";" + rendered;
    }

    /// <summary>
    /// Splits the line into its prefix and its trailing <c>fields=</c> block. The prefix is the
    /// normalized shape; the block's last five values are the attribution the logger appended
    /// (count, firstSeen, lastSeen, source, offset), in that order, and the values before them are
    /// the producer fields.
    /// </summary>
    public static DiagnosticIndexEntry Parse(string line)
    {
        // Only the first " fields=" counts; anything after it, including further markers, belongs
        // to the block.
        var markerAt = line.IndexOf(FieldsMarker, StringComparison.Ordinal);
        var prefix = markerAt < 0 ? line : line[..markerAt];
        var values = markerAt < 0
            ? Array.Empty<string>()
            : line[(markerAt + FieldsMarker.Length)..].Split(';');
        var attribution = values.Length >= 5 ? values[^5..] : Array.Empty<string>();
        var producerFields = values.Length >= 5 ? values[..^5] : values;
        var parsedAttribution = new Dictionary<string, string>(StringComparer.Ordinal);
        foreach (var field in attribution)
        {
            var equals = field.IndexOf('=', StringComparison.Ordinal);
            if (equals > 0)
            {
                parsedAttribution[field[..equals]] = field[(equals + 1)..];
            }
        }

        // A fingerprint stamped in the prefix takes over as the key; otherwise the key is the
        // category token joined with the message shape by a colon.
        var fingerprint = FingerprintOf(prefix);
        return new DiagnosticIndexEntry
        {
            Key = fingerprint ?? CategoryOf(prefix) + ":" + MessageOf(RestOf(prefix) ?? prefix),
            Fingerprint = fingerprint,
            Prefix = prefix,
            ProducerFields = string.Join(";", producerFields),
            Count = Read(parsedAttribution, "count", defaultValue: 1),
            FirstSeen = ReadTime(parsedAttribution, "firstSeen"),
            LastSeen = ReadTime(parsedAttribution, "lastSeen"),
            Source = Read(parsedAttribution, "source", string.Empty),
            Offset = Read(parsedAttribution, "offset", 0L),
        };
    }

    /// <summary>
    /// The key a result must be grouped under: the fingerprint the diagnostic was summarized under,
    /// recovered from the prefix when the line predates the fingerprint stamp.
    /// </summary>
    /// <remarks>
    /// An old line has no fingerprint stamp, so its key is only the category and wording. Deriving
    /// the fingerprint here (the prefix carries the category, level, and message shape) keys the line
    /// the way the new one is keyed, so a reinstalled plugin can attach the events it emitted before
    /// this release.
    /// </remarks>
    public static string EffectiveKey(DiagnosticIndexEntry entry)
    {
        // A line that already carries a fingerprint keeps its key unchanged.
        if (entry.Fingerprint is not null)
        {
            return entry.Key;
        }

        // If the prefix cannot be read as category, level and message, the category:message key
        // stands and the entry is not modified.
        var derived = DerivedKey(entry.Prefix);
        if (derived is null)
        {
            return entry.Key;
        }

        // Stamping the derived fingerprint into the prefix means a later FingerprintOf on it
        // returns the same key, and the next call takes the early return.
        entry.Key = derived;
        entry.Prefix = entry.Prefix + FingerprintMarker + derived;
        return derived;
    }

    public static string? FingerprintOf(string prefix)
    {
        var rest = RestOf(prefix);
        if (rest is null)
        {
            return null;
        }

        var at = rest.IndexOf(FingerprintMarker, StringComparison.Ordinal);
        // The fingerprint runs from the marker to the next space or the end of the prefix.
        return at < 0 ? null : rest[(at + FingerprintMarker.Length)..].Split(' ', 2)[0];
    }

    private static string? DerivedKey(string prefix)
    {
        // The prefix is read as five space-separated fields: the level at index 2, the category at
        // index 3, and the message with everything after it at index 4, which may itself contain
        // spaces.
        var fields = prefix.Split(' ', 5);
        if (fields.Length < 5)
        {
            return null;
        }

        // IsDefined rejects numeric text that TryParse would still accept, such as "7", so only a
        // named category and level produce a fingerprint.
        return Enum.TryParse<DiagnosticCategory>(fields[3], ignoreCase: true, out var category) && Enum.IsDefined(category)
            && Enum.TryParse<DiagnosticLevel>(fields[2], ignoreCase: true, out var level) && Enum.IsDefined(level)
            ? DiagnosticFingerprint.OfShape(category, level, MessageOf(fields[4]))
            : null;
    }

    private static string CategoryOf(string prefix)
    {
        var fields = prefix.Split(' ', 5);
        return fields.Length > 3 ? fields[3] : string.Empty;
    }

    private static string MessageOf(string rest)
    {
        // The markers are tried in a fixed order and the first one present ends the message, so
        // the shape never includes the correlation id or later fields.
        foreach (var marker in new[] { CorrelationMarker, FingerprintMarker, FieldsMarker })
        {
            var at = rest.IndexOf(marker, StringComparison.Ordinal);
            if (at >= 0)
            {
                return rest[..at];
            }
        }

        return rest;
    }

    private static string? RestOf(string prefix)
    {
        var fields = prefix.Split(' ', 5);
        return fields.Length > 4 ? fields[4] : null;
    }

    private static int Read(IReadOnlyDictionary<string, string> values, string name, int defaultValue)
        => values.TryGetValue(name, out var raw)
            && int.TryParse(raw, NumberStyles.Integer, CultureInfo.InvariantCulture, out var parsed)
                ? parsed
                : defaultValue;

    private static long Read(IReadOnlyDictionary<string, string> values, string name, long defaultValue)
        => values.TryGetValue(name, out var raw)
            && long.TryParse(raw, NumberStyles.Integer, CultureInfo.InvariantCulture, out var parsed)
                ? parsed
                : defaultValue;

    private static string Read(IReadOnlyDictionary<string, string> values, string name, string defaultValue)
        => values.TryGetValue(name, out var raw) ? raw : defaultValue;

    /// <summary>
    /// An absent or unreadable time becomes DateTime.MinValue, not a failure, so one bad line never
    /// stops the index from loading.
    /// </summary>
    private static DateTime ReadTime(IReadOnlyDictionary<string, string> values, string name)
        => values.TryGetValue(name, out var raw)
            && DateTime.TryParse(raw, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out var parsed)
                ? parsed
                : DateTime.MinValue;

    /// <summary>
    /// The "Z" suffix is a literal; it is correct only for values already in UTC, as ReadTime
    /// produces.
    /// </summary>
    private static string Stamp(DateTime value)
        => value.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
}
