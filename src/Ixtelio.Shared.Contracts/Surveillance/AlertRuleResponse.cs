using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>An alert rule.</summary>
/// <param name="Id">The rule id.</param>
/// <param name="Name">The rule name.</param>
/// <param name="EventKinds">The subscribed event kinds.</param>
/// <param name="IsEnabled">Whether the rule is enabled.</param>
public sealed record AlertRuleResponse(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("eventKinds")] string EventKinds,
    [property: JsonPropertyName("isEnabled")] bool IsEnabled);
