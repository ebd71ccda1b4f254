/*
 * Carries a transition name, reason and version as three strings, serialized under matching
 * lowercase JSON names.
 */
using System.Text.Json.Serialization;


namespace Ixtelio.Shared.Contracts.Surveillance;


public sealed record SchedulerTransitionRequest(
    [property: JsonPropertyName("transition")]
    string Transition,

    [property: JsonPropertyName("reason")]
    string Reason,

    [property: JsonPropertyName("version")]
    string Version);
