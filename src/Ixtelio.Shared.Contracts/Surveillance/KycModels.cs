/*
 * Immutable records that carry KYC surveillance data as JSON: views of sections and their fields,
 * summary counts, a queue page, and request bodies for submitting, drafting, reopening,
 * withdrawing and labelling evidence. The `property:` target puts each JsonPropertyName on the
 * generated property, so the camelCase wire names stay fixed even if a C# parameter is renamed.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record KycSectionView(
    [property: JsonPropertyName("key")]      string                   Key,
    [property: JsonPropertyName("titleKey")] string                   TitleKey,
    [property: JsonPropertyName("fields")]   IReadOnlyList<KycFieldView> Fields);

/// <summary>
/// The record holds counts only and does no validation, so these numbers are not checked against
/// each other here.
/// </summary>
public sealed record KycSummaryView(
    [property: JsonPropertyName("totalFields")]      int TotalFields,
    [property: JsonPropertyName("requiredFields")]   int RequiredFields,
    [property: JsonPropertyName("approvedRequired")] int ApprovedRequired,
    [property: JsonPropertyName("pendingRequired")]  int PendingRequired,
    [property: JsonPropertyName("rejectedRequired")] int RejectedRequired,
    [property: JsonPropertyName("completionPercent")]int CompletionPercent);

public sealed record KycQueueView(
    [property: JsonPropertyName("items")]   IReadOnlyList<KycQueueItem> Items,
    [property: JsonPropertyName("hasMore")] bool                        HasMore);

/// <summary>
/// This has the same JSON shape as KycSaveDraftRequest, so one payload deserializes into either
/// type.
/// </summary>
public sealed record KycSubmitRequest(
    [property: JsonPropertyName("fields")] IReadOnlyList<KycFieldChange> Fields);

public sealed record KycSaveDraftRequest(
    [property: JsonPropertyName("fields")] IReadOnlyList<KycFieldChange> Fields);

public sealed record KycReopenRequest(
    [property: JsonPropertyName("reason")] string Reason);

/// <summary>
/// A withdrawal names a single field by its section key and field key.
/// </summary>
public sealed record KycWithdrawRequest(
    [property: JsonPropertyName("section")] string Section,
    [property: JsonPropertyName("field")]   string Field,
    [property: JsonPropertyName("reason")]  string Reason);

public sealed record LabelEvidenceRequest(
    [property: JsonPropertyName("label")] string Label);
