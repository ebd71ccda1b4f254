/*
 * Immutable records that serialize one KYC form field's state to JSON: its section and path,
 * required and sensitive flags, live and proposed text or document ids, selectable options, length
 * limit, submission and decision times, and allowed actions. Each field view holds its options as
 * a list of KycOptionView.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Ixtelio.Shared.Contracts.Surveillance;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Each JsonPropertyName attribute pins a wire name, so renaming a C# parameter leaves the JSON
/// unchanged. The document ids and timestamps are nullable, while every text property is a
/// non-nullable string.
/// </summary>
public sealed record KycFieldView(
	[property: JsonPropertyName("section")] string Section,
	[property: JsonPropertyName("field")] string Field,
	[property: JsonPropertyName("path")] string Path,
	[property: JsonPropertyName("labelKey")] string LabelKey,
	[property: JsonPropertyName("hintKey")] string HintKey,
	[property: JsonPropertyName("kind")] string Kind,
	[property: JsonPropertyName("isRequired")] bool IsRequired,
	[property: JsonPropertyName("isSensitive")] bool IsSensitive,
	[property: JsonPropertyName("documentType")] string DocumentType,
	[property: JsonPropertyName("state")] string State,
	[property: JsonPropertyName("liveText")] string LiveText,
	[property: JsonPropertyName("proposedText")] string ProposedText,
	[property: JsonPropertyName("liveDocumentId")] Guid? LiveDocumentId,
	[property: JsonPropertyName("proposedDocumentId")] Guid? ProposedDocumentId,
	[property: JsonPropertyName("options")] IReadOnlyList<KycOptionView> Options,
	[property: JsonPropertyName("maxLength")] int MaxLength,
	[property: JsonPropertyName("submittedAtUtc")] DateTimeOffset? SubmittedAtUtc,
	[property: JsonPropertyName("decidedAtUtc")] DateTimeOffset? DecidedAtUtc,
	[property: JsonPropertyName("decisionReason")] string DecisionReason,
	[property: JsonPropertyName("actions")] IReadOnlyList<string> Actions);

/// <summary>
/// An option pairs the value it stands for with a label key instead of display text.
/// </summary>
public sealed record KycOptionView(
	[property: JsonPropertyName("value")] string Value,
	[property: JsonPropertyName("labelKey")] string LabelKey);
