/*
 * Request body with a single JSON boolean, "isEnabled", for an alert rule.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record SetAlertRuleEnabledRequest(
    [property: JsonPropertyName("isEnabled")] bool IsEnabled);
