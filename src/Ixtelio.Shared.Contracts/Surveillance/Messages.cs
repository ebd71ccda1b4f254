/*
 * Declares immutable records for investigations, their pinned items and an enrollment request,
 * each bound to explicit JSON names. A detail response nests one investigation summary beside its
 * item list.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

// ---- Investigations ---------------------------------------------------------

public sealed record InvestigationResult(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("description")] string? Description,
    [property: JsonPropertyName("status")] string Status,
    [property: JsonPropertyName("ownerUserId")] Guid? OwnerUserId,
    [property: JsonPropertyName("ownerEmail")] string? OwnerEmail,
    [property: JsonPropertyName("itemCount")] int ItemCount);

/// <summary>
/// An item points to a resource by kind string and Guid rather than embedding it; the note is
/// optional.
/// </summary>
public sealed record InvestigationItemResult(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("resourceKind")] string ResourceKind,
    [property: JsonPropertyName("resourceId")] Guid ResourceId,
    [property: JsonPropertyName("note")] string? Note,
    [property: JsonPropertyName("pinnedAtUtc")] DateTimeOffset PinnedAtUtc);

public sealed record InvestigationDetailResponse(
    [property: JsonPropertyName("investigation")] InvestigationResult Investigation,
    [property: JsonPropertyName("items")] IReadOnlyList<InvestigationItemResult> Items);

/// <summary>
/// ValidMinutes is nullable and this record enforces no default or range.
/// </summary>
public sealed record IssueEnrollmentRequest(
    [property: JsonPropertyName("validMinutes")] int? ValidMinutes);
