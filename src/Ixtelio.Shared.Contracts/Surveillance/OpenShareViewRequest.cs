/*
 * Immutable JSON request carrying a single share link under the key "link".
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record OpenShareViewRequest([property: JsonPropertyName("link")] string Link);
