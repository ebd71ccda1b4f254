/*
 * Describes an anti-passback policy to be saved as JSON, with property names fixed by attributes
 * rather than by the serializer's naming policy.
 */
using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Mode is a free string and ResetAfterMinutes an int, and this record enforces no range on either.
/// </summary>
public sealed record SaveAntiPassbackPolicyRequest(
    [property: JsonPropertyName("id")] Guid? Id,
    [property: JsonPropertyName("policyKey")] string PolicyKey,
    [property: JsonPropertyName("mode")] string Mode,
    [property: JsonPropertyName("resetAfterMinutes")] int ResetAfterMinutes,
    [property: JsonPropertyName("isEnabled")] bool IsEnabled);
