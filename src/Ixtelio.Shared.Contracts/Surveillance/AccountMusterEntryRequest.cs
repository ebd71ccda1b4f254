/*
 * Carries one muster entry as JSON under camelCase names; since every field is nullable, a sender
 * may omit any of them.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// The record enforces no required field, and AccountingState and Source are unconstrained strings.
/// </summary>
public sealed record AccountMusterEntryRequest(
    [property: JsonPropertyName("cardholderId")] Guid? CardholderId,
    [property: JsonPropertyName("subjectUserId")] Guid? SubjectUserId,
    [property: JsonPropertyName("accountingState")] string? AccountingState,
    [property: JsonPropertyName("accountedAtUtc")] DateTimeOffset? AccountedAtUtc,
    [property: JsonPropertyName("lastReaderId")] Guid? LastReaderId,
    [property: JsonPropertyName("source")] string? Source);
