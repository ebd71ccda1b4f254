using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>A muster co-ordinator's manual correction of an accountable
/// person's state: <paramref name="Move"/> names the target state and
/// <paramref name="Reason"/> optionally explains the correction.</summary>
public sealed record MoveAccountStateRequest(
    [property: JsonPropertyName("move")] string Move,
    [property: JsonPropertyName("reason")] string? Reason);
