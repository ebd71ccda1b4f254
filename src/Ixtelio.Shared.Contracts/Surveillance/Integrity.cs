/*
 * Defines an immutable record for the outcome of an integrity check over journals and entries,
 * with fixed JSON names so C# renames leave the wire format unchanged.
 */
using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Counts are plain longs, but check time, sequences and failing account are nullable, so readers
/// must handle their absence.
/// </summary>
public sealed record Integrity(
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("layer")] string Layer,
    [property: JsonPropertyName("checkedAtUtc")] DateTimeOffset? CheckedAtUtc,
    [property: JsonPropertyName("code")] string Code,
    [property: JsonPropertyName("journalsChecked")] long JournalsChecked,
    [property: JsonPropertyName("entriesChecked")] long EntriesChecked,
    [property: JsonPropertyName("lastSequence")] long? LastSequence,
    [property: JsonPropertyName("failingSequence")] long? FailingSequence,
    [property: JsonPropertyName("failingAccount")] string? FailingAccount);
