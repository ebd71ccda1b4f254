/*
 * Immutable playbook payload for one event kind that nests a list of step records; every property
 * is bound to a camelCase JSON key.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record SavePlaybookRequest(
    [property: JsonPropertyName("id")] Guid? Id,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("eventKind")] string EventKind,
    [property: JsonPropertyName("isActive")] bool IsActive,
    [property: JsonPropertyName("steps")] IReadOnlyList<SavePlaybookStepRequest> Steps);

/// <summary>
/// One playbook step, pairing a key with its instruction text.
/// </summary>
public sealed record SavePlaybookStepRequest(
    [property: JsonPropertyName("stepKey")] string StepKey,
    [property: JsonPropertyName("instruction")] string Instruction);
