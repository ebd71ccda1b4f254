/*
 * Carries the JSON result of handling a webhook: whether it was recorded, an outcome string and an
 * optional message.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record WebhookAnswer(
  [property: JsonPropertyName("recorded")] bool Recorded,
  [property: JsonPropertyName("outcome")] string Outcome,
  [property: JsonPropertyName("message")] string? Message
);
