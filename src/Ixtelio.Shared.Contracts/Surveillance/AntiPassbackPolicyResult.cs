/*
 * Immutable JSON record for a policy under fixed camelCase names; Mode is a plain string, so this
 * type accepts any value.
 */
using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record AntiPassbackPolicyResult(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("policyKey")] string PolicyKey,
    [property: JsonPropertyName("mode")] string Mode,
    [property: JsonPropertyName("resetAfterMinutes")] int ResetAfterMinutes,
    [property: JsonPropertyName("isEnabled")] bool IsEnabled);
