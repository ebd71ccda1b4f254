/*
 * JSON reply carrying a single count under the key marked.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record NotificationMarked([property: JsonPropertyName("marked")] int Marked);
