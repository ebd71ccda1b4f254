using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// One notification rule in the caller's tenant. EventKinds is a single string, not a list, as in
/// the save request.
/// </summary>
public sealed record NotificationRuleView(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("eventKinds")] string EventKinds,
    [property: JsonPropertyName("isEnabled")] bool IsEnabled);
