/*
 * Pairs a playback string with a message; neither is validated here.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record NasPreparationView(
    [property: JsonPropertyName("playback")] string Playback,
    [property: JsonPropertyName("message")] string Message);
