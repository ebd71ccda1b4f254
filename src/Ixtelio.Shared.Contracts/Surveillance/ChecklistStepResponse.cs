using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>Step of a shift handover checklist. Response only.</summary>
public sealed record ChecklistStepResponse(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("ordinal")] int Ordinal,
    [property: JsonPropertyName("stepKey")] string StepKey,
    [property: JsonPropertyName("instruction")] string Instruction,
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("completedByUserId")] Guid? CompletedByUserId,
    [property: JsonPropertyName("completedAtUtc")] DateTimeOffset? CompletedAtUtc,
    [property: JsonPropertyName("completionNote")] string? CompletionNote);
