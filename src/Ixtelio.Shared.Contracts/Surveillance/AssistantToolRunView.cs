namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

/// <summary>
/// One tool run for the client: its <see cref="State"/> drives the "proposed → awaiting
/// confirmation → executed" affordances.
/// </summary>
public sealed record AssistantToolRunView(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("tool")] string Tool,
    [property: JsonPropertyName("version")] int Version,
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("requiredConfirmation")] bool RequiredConfirmation,
    [property: JsonPropertyName("proposedAtUtc")] DateTimeOffset ProposedAtUtc,
    [property: JsonPropertyName("confirmByUtc")] DateTimeOffset? ConfirmByUtc,
    [property: JsonPropertyName("settledAtUtc")] DateTimeOffset? SettledAtUtc,
    [property: JsonPropertyName("outcomeDetail")] string? OutcomeDetail,
    [property: JsonPropertyName("arguments")] IReadOnlyList<AssistantToolArgument> Arguments);
