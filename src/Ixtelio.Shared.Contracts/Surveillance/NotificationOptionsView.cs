using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// A notification-capable event category the agent can raise.
/// </summary>
public sealed record NotificationCategoryView(
	[property: JsonPropertyName("key")] string Key,
	[property: JsonPropertyName("label")] string Label);

/// <summary>
/// A delivery channel the agent supports.
/// </summary>
/// <param name="Key">Stable channel key.</param>
/// <param name="Label">Display name.</param>
/// <param name="Available">False when the channel cannot deliver right now.</param>
/// <param name="Reason">
/// Why the channel is unavailable, or null when it is usable.
/// </param>
public sealed record NotificationChannelView(
	[property: JsonPropertyName("key")] string Key,
	[property: JsonPropertyName("label")] string Label,
	[property: JsonPropertyName("available")] bool Available,
	[property: JsonPropertyName("reason")] string? Reason);
