/*
 * Request body with one JSON integer, "silenceSeconds"; this record enforces no range.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record SetHealthThresholdRequest(
    [property: JsonPropertyName("silenceSeconds")] int SilenceSeconds);
