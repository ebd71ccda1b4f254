/*
 * Describes one subject's KYC profile by bundling permission flags, a pending count, section and
 * document lists and a summary into one immutable record. In JSON the nested view types become
 * nested objects and arrays.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Record equality compares Sections and Documents by reference rather than by content, so two
/// profiles with equal items in separate lists are not equal.
/// </summary>
public sealed record KycProfileView(
    [property: JsonPropertyName("subjectUserId")] Guid SubjectUserId,
    [property: JsonPropertyName("email")] string Email,
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("isSelf")] bool IsSelf,
    [property: JsonPropertyName("canReview")] bool CanReview,
    [property: JsonPropertyName("canEdit")] bool CanEdit,
    [property: JsonPropertyName("hasStarted")] bool HasStarted,
    [property: JsonPropertyName("pendingCount")] int PendingCount,
    [property: JsonPropertyName("updatedAtUtc")] DateTimeOffset? UpdatedAtUtc,
    [property: JsonPropertyName("sections")] IReadOnlyList<KycSectionView> Sections,
    [property: JsonPropertyName("documents")] IReadOnlyList<KycDocumentView> Documents,
    [property: JsonPropertyName("summary")] KycSummaryView Summary);
