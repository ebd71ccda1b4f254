using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// One field's new answer in a draft save or submit, addressed by its section key plus field key.
/// Text is the trimmed value; DocumentId is null for a text answer.
/// </summary>
public sealed record KycFieldChange(
    [property: JsonPropertyName("section")] string Section,
    [property: JsonPropertyName("field")] string Field,
    [property: JsonPropertyName("text")] string Text,
    [property: JsonPropertyName("documentId")] Guid? DocumentId);
