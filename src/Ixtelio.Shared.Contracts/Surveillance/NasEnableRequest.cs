/*
 * Carries one on/off flag, serialised under the JSON name enabled.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record NasEnableRequest(
    [property: JsonPropertyName("enabled")] bool Enabled);
