using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Creates a share link on one stream: a label and reason, the granted permissions, its lifetime
/// in whole hours and the number of uses it allows.
/// </summary>
public sealed record CreateShareLinkRequest(
    [property: JsonPropertyName("label")] string Label,
    [property: JsonPropertyName("reason")] string Reason,
    [property: JsonPropertyName("canViewLive")] bool CanViewLive,
    [property: JsonPropertyName("canTalk")] bool CanTalk,
    [property: JsonPropertyName("hours")] int Hours,
    [property: JsonPropertyName("uses")] int Uses);
