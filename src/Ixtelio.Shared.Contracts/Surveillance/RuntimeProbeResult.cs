using System.Text.Json.Serialization;


namespace Ixtelio.Shared.Contracts.Surveillance;


/// <summary>
/// Reports whether a workspace either dependency or the pinned tenant-administration runtime contract.
/// </summary>
/// <param name="Succeeded">Whether a compatible local runtime or reinstalled runtime is available.</param>
/// <param name="Message">Operator-visible failure detail or reinstallation reason, when present.</param>
public sealed record RuntimeProbeResult(
    [property: JsonPropertyName( "succeeded" )]
    bool Succeeded,
    [property: JsonPropertyName( "message" )]
    string? Message
);
