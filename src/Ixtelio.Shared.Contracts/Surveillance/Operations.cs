/*
 * Defines the JSON contracts for KYC requests, journal entries with their lines, and the journal
 * chain verification verdict. Each property's JsonPropertyName fixes its camelCase wire name, so
 * renaming a C# property leaves the JSON shape unchanged.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Decision and Reason are plain strings, and nothing in this record limits which decision values
/// can be sent.
/// </summary>
public sealed record KycDecisionRequest(
    [property: JsonPropertyName("decision")] string Decision,
    [property: JsonPropertyName("reason")] string Reason);

/// <summary>
/// AttachmentId refers to an attachment by its Guid, and DocumentType labels that attachment.
/// </summary>
public sealed record KycDocumentRequest(
    [property: JsonPropertyName("attachmentId")] Guid AttachmentId,
    [property: JsonPropertyName("documentType")] string DocumentType);

/// <summary>
/// Debit and Credit are doubles, so any totals compared across lines are binary floating-point
/// values, not exact decimals.
/// </summary>
public sealed record JournalLine(
    [property: JsonPropertyName("accountCode")] string AccountCode,
    [property: JsonPropertyName("accountName")] string AccountName,
    [property: JsonPropertyName("debit")] double Debit,
    [property: JsonPropertyName("credit")] double Credit);

/// <summary>
/// A journal entry.
/// </summary>
public sealed record Journal(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("kind")] string Kind,
    [property: JsonPropertyName("operationKey")] string OperationKey,
    [property: JsonPropertyName("sequence")] long Sequence,
    [property: JsonPropertyName("postedAtUtc")] DateTimeOffset PostedAtUtc,
    [property: JsonPropertyName("lines")] IReadOnlyList<JournalLine> Lines);

/// <summary>
/// The verification verdict over the journal sequence. When the chain is broken the verdict
/// names the entry whose hash chain no longer closes.
/// </summary>
public sealed record JournalChain(
    [property: JsonPropertyName("intact")] bool Intact,
    [property: JsonPropertyName("break")] string Break,
    [property: JsonPropertyName("journalsChecked")] long JournalsChecked,
    [property: JsonPropertyName("brokenAtSequence")] long? BrokenAtSequence,
    [property: JsonPropertyName("brokenJournalId")] Guid? BrokenJournalId);
