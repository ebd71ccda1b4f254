/*
 * Request body with a single JSON boolean, "isEnabled", for an analytics rule.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record SetAnalyticsRuleEnabledRequest(
    [property: JsonPropertyName("isEnabled")] bool IsEnabled);
