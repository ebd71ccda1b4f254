/*
 * Request body with a single JSON boolean, "isEnabled", for a detection zone.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record SetDetectionZoneEnabledRequest(
    [property: JsonPropertyName("isEnabled")] bool IsEnabled);
