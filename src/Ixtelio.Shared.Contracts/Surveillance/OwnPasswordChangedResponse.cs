using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Password-changed response.
/// </summary>
/// <param name="EndedOtherSessions">Number of other sessions ended.</param>
/// <param name="Message">Response message.</param>
public sealed record OwnPasswordChangedResponse(
    [property: JsonPropertyName("endedOtherSessions")] int EndedOtherSessions,
    [property: JsonPropertyName("message")] string Message);
